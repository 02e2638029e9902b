/*
 * Receives one COM event and forwards its twelve arguments unchanged to the delegate field when a
 * handler is attached; with no handler, the call is ignored. The internal constructor starts with
 * a zero cookie and a null delegate.
 */
namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IMWACControllerEventsV11_SinkHelper
    {
        /// <summary>
        /// The argument order here has to match the delegate type exactly, because the values are
        /// passed through positionally with no conversion.
        /// </summary>
        public void WebsiteBlockedNotificationCallbackV5(string webRequest, bool ebOrHp, string scenarioId, string ruleCollectionId, string endpointId, int reputationThreatLvl, string tiAssessmentCat, bool hasBlocking, bool top10KA, int childAccInfo, string userToken, string metadata)
        {
            if ((this.m_WebsiteBlockedNotificationCallbackV5Delegate != null))
            {
                this.m_WebsiteBlockedNotificationCallbackV5Delegate(webRequest, ebOrHp, scenarioId, ruleCollectionId, endpointId, reputationThreatLvl, tiAssessmentCat, hasBlocking, top10KA, childAccInfo, userToken, metadata);
                return;
            }
        }

        /// <summary>
        /// A zero cookie means no registration yet; the V11 provider stores the real cookie after
        /// Advise.
        /// </summary>
        internal _IMWACControllerEventsV11_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_WebsiteBlockedNotificationCallbackV5Delegate = null;
        }
    }
}
