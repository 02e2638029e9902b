/*
 * Holds one device's platform, type, display name and issue count for display, turning blanks and
 * counts into translated text. A blank or whitespace-only Name reads as the translated "Unknown".
 * Issues chooses a format by count: 0 uses "NoIssues" without arguments, 1 uses "NrIssue" and
 * anything else uses "NrIssues", each filled with the count. A missing translation formats as an
 * empty string.
 */
using PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Services
{
    public class SecurityAdvisorDevice
    {
        private string _name;

        public DevicePlatform Platform { get; set; }

        public DeviceType Type { get; set; }

        public string Name
        {
            get
            {
                return string.IsNullOrWhiteSpace(_name)
                    ? TranslationService.GetValue("Unknown")
                    : _name;
            }
            set { _name = value; }
        }

        public int NrOfIssues { get; set; }

        public string Issues
        {
            get
            {
                return NrOfIssues
                    switch
                    {
                        0 => string.Format(TranslationService.GetValue("NoIssues") ?? ""),
                        1 => string.Format(TranslationService.GetValue("NrIssue") ?? "", NrOfIssues),
                        _ => string.Format(TranslationService.GetValue("NrIssues") ?? "", NrOfIssues),
                    };
            }
        }
    }
}
