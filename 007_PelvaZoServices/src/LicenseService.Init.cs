/*
 * Prepares the licence service for the current licence controller. It subscribes to config changes
 * first, then copies the controller's licence, account and entitlement values into the service's
 * fields, and finally recomputes every module's state from them.
 */
using PelvaZo.Core.Utils;

namespace PelvaZo.Services
{
    public partial class LicenseService
    {
        /// <summary>
        /// Reads the licence state of the new licence controller and subscribes to its config
        /// changes.
        /// </summary>
        private void Init()
        {
            // Subscribing before the values are read means a change made while they are being read
            // still reaches the handler.
            _licenseController.LicenseConfigChanged += OnLicenseConfigChanged;

            var licenseConfigData = GetLicenseConfigData();
            // A null config leaves the user id and the session token status null.
            _userId = licenseConfigData?.UserId;
            _sessionTokenStatus = licenseConfigData?.SessionTokenStatus;
            _partnerProperties = GetPartnerNodeData(licenseConfigData);
            _accountOwnerData = GetAccountOwnerData();

            // The fields the LicenseConfigChanged options set, read as the handler reads them.
            _installationToken = _licenseController.InstallationToken;
            _entitlementTermType = _licenseController.EntitlementTermType;
            _entitlementStatus = _licenseController.EntitlementStatus;
            _entitlementProductsCode = _licenseController.EntitlementProductsCode;
            _entitlementEndDate = DateTimeUtils.GetDateTimeFromUTCString(_licenseController.EntitlementEndDate);
            _premiumExpirationDate = DateTimeUtils.GetDateTimeFromUTCString(_licenseController.ExpirationDate);
            // Only the start date falls back to its earlier value when the parse gives null; the
            // end and expiration dates take the parse result as is.
            _entitlementStartDate = DateTimeUtils.GetDateTimeFromUTCString(_licenseController.EntitlementStartDate) ?? _entitlementStartDate;
            _entitlementAutoRenewString = _licenseController.EntitlementAutoRenew;
            // Auto-renew counts as on for YES and also for FAILED, compared without case, so a
            // failed renewal still shows as auto-renewing.
            _entitlementAutoRenew = string.Equals(_entitlementAutoRenewString, YES, StringComparison.OrdinalIgnoreCase)
                                    || string.Equals(_entitlementAutoRenewString, FAILED, StringComparison.OrdinalIgnoreCase);
            _entitlementEnhancedAutoRenewString = _licenseController.EntitlementEnhancedAutoRenew;
            // The enhanced value is kept as a flag for FAILED alone, with its raw string stored
            // beside it.
            _entitlementEnhancedAutoRenewFailed = string.Equals(_entitlementEnhancedAutoRenewString, FAILED, StringComparison.OrdinalIgnoreCase);
            _trialUsed = _licenseController.TrialUsed;
            _machineId = _licenseController.MachineId;
            _entitlementVolumeUsed = _licenseController.EntitlementVolumeUsed;
            _entitlementVolumePurchased = _licenseController.EntitlementVolumePurchased;
            _entitlementVolumeAvailable = _licenseController.EntitlementVolumeAvailable;
            _entitlementSubscriptionId = _licenseController.EntitlementSubscriptionId;
            // Unlike the auto-renew values, Staging is compared with YES case-sensitively.
            _staging = _licenseController.Staging == YES;
            _computerName = _licenseController.ComputerName;
            _transactionSource = _licenseController.TransactionSource;

            // This runs last because the module states are derived from the fields set above.
            UpdateAllModulesStates();
        }
    }
}
