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
            _licenseController.LicenseConfigChanged += OnLicenseConfigChanged;

            var licenseConfigData = GetLicenseConfigData();
            _userId = licenseConfigData?.UserId;
            _sessionTokenStatus = licenseConfigData?.SessionTokenStatus;
            _partnerProperties = GetPartnerNodeData(licenseConfigData);
            _accountOwnerData = GetAccountOwnerData();
            UpdateAllModulesStates();
        }
    }
}
