/*
 * Holds a GraphQL query as a verbatim string. It asks the viewer's keystoneKeys, filtered to an
 * active subscription status, for product name, expiry, seat link and the default field. It also
 * asks for purchased, used and available volume under both the premium and privacy modules.
 */
namespace PelvaZo.Services.Queries
{
    internal static class HolocronServiceQLs
    {
        /// <summary>
        /// The @ string keeps newlines and indentation as written; a double quote inside it would
        /// have to be doubled.
        /// </summary>
        internal const string ACTIVE_SUBSCRIPTIONS_QL = @"query {
    viewer {
        keystoneKeys(where: {subscriptionStatus: active}) {
            additionalSeatsLink
            friendlyProductName
            indicators {
                expiresOn
            }
            modules {
                premium {
                    volume {
                        purchased
                        used
                        available
                    }
                }
                privacy {
                    volume {
                        purchased
                        used
                        available
                    }
                }
            }
            default
        }
    }
}";
    }
}
