/*
 * Settings record with fixed id 10 tracking premium and privacy license modules, both created
 * empty by the constructor.
 */
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Dto
{
    public record LicenseTelemetrySettings : ICymeTroModel
    {
        /// <summary>
        /// Set only in the constructor, so every instance reports 10.
        /// </summary>
        private readonly int _settingId;

        public int SettingId => _settingId;

        public LicenseModule PremiumModule { get; set; }
        public LicenseModule PrivacyModule { get; set; }
        
        public LicenseTelemetrySettings()
        {
            _settingId = 10;
            PremiumModule = new();
            PrivacyModule = new();
        }
    }
}
