/*
 * Data holders for license information: a module's type with its entitlement, trial, ownership and
 * free-status properties, the account owner's name and masked email, and a return code paired with
 * a code and an expiration time. Dates and several states are kept as strings. GetVolume packs the
 * three entitlement volume counts into a Volume.
 */
using PelvaZo.Services.Dto;
using Draberia.Protection.Interop;
using System;

namespace PelvaZo.Services
{
    public class ModuleData
    {
        public _LicenseModule Type { get; set; }

        public ModuleDataProperties Properties { get; set; }
    }

    public class ModuleDataProperties
    {
        public string ModuleName { get; set; }

        /// <summary>
        /// Defaults to true, so a module whose data never sets this flag reads as cancelled.
        /// </summary>
        public bool UserCancelled { get; set; } = true;

        public string EntitlementStartDate { get; set; }
        public string EntitlementEndDate { get; set; }
        public int EntitlementTermLength { get; set; }
        public string EntitlementTermType { get; set; }
        public string EntitlementAutoRenew { get; set; }
        public string TrialStatus { get; set; }
        public string TrialType { get; set; }
        public string TrialStartDate { get; set; }
        public string TrialEndDate { get; set; }
        public bool TrialUsed { get; set; }
        public string LicenseState { get; set; }

        public string EntitlementFeatures { get; set; }
        public string ExpirationDate { get; set; }
        public int EntitlementVolumePurchased { get; set; }
        public int EntitlementVolumeUsed { get; set; }
        public int EntitlementVolumeAvailable { get; set; }
        public string EntitlementProductsCode { get; set; }
        public string EntitlementProductsCustomerType { get; set; }
        public string EntitlementProductsName { get; set; }
        public int EntitlementGraceTermDays { get; set; }

        public bool TrialStopAllowed { get; set; }

        public string Ownership { get; set; }

        public string FreeStatus { get; set; }

        /// <summary>
        /// Each call builds a new Volume from the current counts, so changing the result does not
        /// change these properties. For example, purchased 5, used 3 and available 2 give a Volume
        /// of 5, 3 and 2.
        /// </summary>
        public Volume GetVolume()
        {
            return new Volume
            {
                Purchased = EntitlementVolumePurchased,
                Used = EntitlementVolumeUsed,
                Available = EntitlementVolumeAvailable,
            };
        }
    }

    public class AccountOwnerData
    {
        public string FirstName { get; init; }
        public string LastName { get; init; }
        public string MaskedEmail { get; init; }
    }

    public class MBCodeData
    {
        public _ReturnCode ReturnCode { get; set; }
        public string MBCode { get; set; }
        public string ExpirationTime { get; set; }
    }
}
