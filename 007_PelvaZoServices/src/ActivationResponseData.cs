/*
 * Plain data holders for an activation result: a return code and a redeem method from the
 * protection interop, activation details such as whether this is the first activation and the days
 * since purchase, and a partner name and id.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services
{
    public class ActivationResponseData
    {
        public _ReturnCode ReturnCode { get; init; }
        public _LicenseRedeemMethod LicenseRedeemMethod { get; init; }
        public ActivationProperties ActivationProperties { get; init; }
    }

    public class ActivationProperties
    {
        public bool IsFirstActivation { get; init; }
        public int DaysSincePurchase { get; init; }
        public string TransactionSource { get; init; }
    }

    public class PartnerProperties
    {
        public string PartnerName { get; init; }
        public string PartnerId { get; init; }
    }
}
