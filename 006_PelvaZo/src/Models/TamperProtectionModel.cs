/*
 * A node in a tri-state checkbox tree of tamper protection areas, each identified by a bit mask. A
 * leaf is checked when all bits of its mask are set in protectedAreas. A parent links its children
 * back to itself and takes true or false when all of them agree, and null when they differ. The
 * display name comes from a mask lookup, and the automation IDs are built from that name.
 */
using System.Collections.ObjectModel;

using PelvaZo.Core.Extensions;
using PelvaZo.Services;

using Prism.Mvvm;

namespace PelvaZo.Models
{
    public partial class TamperProtectionModel : BindableBase
    {
        /// <summary>
        /// Starts unchecked; null means the children are mixed.
        /// </summary>
        private bool? _isChecked = false;

        public System.Action RootChanged;

        public TamperProtectionModel(
            uint mask,
            uint protectedAreas,
            ObservableCollection<TamperProtectionModel> children = null)
        {
            Name = NameByMask(mask);
            Mask = mask;
            Children = children;
            // Parent links are set before VerifyCheckState runs, and a node with children ignores
            // protectedAreas entirely.
            if (children != null)
            {
                foreach (var child in children)
                {
                    child.Parent = this;
                }

                VerifyCheckState();
            }
            else
            {
                // All bits of the mask must be present. With mask 3 and protectedAreas 7, 7&3=3
                // and the box is checked; with protectedAreas 1, 1&3=1 and it is unchecked.
                IsChecked = (protectedAreas & mask) == mask;
            }

            SetAutomationProperties();
        }

        public uint Mask { get; set; }
        public ObservableCollection<TamperProtectionModel> Children { get; set; }
        public TamperProtectionModel Parent { get; set; }
        public string Name { get; set; }
        public string CheckBoxAutomationId { get; set; }
        public string LabelAutomationId { get; set; }
        public string ToggleButtonAutomationId { get; set; }
        public bool? IsChecked
        {
            get => _isChecked;
            set => SetIsChecked(value, true, true);
        }

        /// <summary>
        /// The first child sets the state and any disagreement turns it into null; an empty
        /// Children collection leaves it null. The result goes through SetIsChecked with its first
        /// flag false, unlike the IsChecked setter, which passes true for both flags.
        /// </summary>
        private void VerifyCheckState()
        {
            bool? state = null;

            for (int i = 0; i < Children.Count; i++)
            {
                bool? current = Children[i].IsChecked;
                if (i == 0)
                {
                    state = current;
                }
                else if (state != current)
                {
                    state = null;
                    break;
                }
            }
            SetIsChecked(state, false, true);
        }

        /// <summary>
        /// Group masks are unions of their members: 3 is 1|2, 124 is 4|8|16|32|64, and 57344 is
        /// 8192|16384|32768. Any unlisted mask gets the localized "Unknown" name.
        /// </summary>
        private string NameByMask(uint mask)
            => mask switch
            {
                128 => TranslationService.GetValue("ShutDownDraberia"),
                256 => TranslationService.GetValue("UninstallDraberia"),
                3 => TranslationService.GetValue("Scanner"),
                1 => TranslationService.GetValue("ScanScheduler"),
                2 => TranslationService.GetValue("Reports"),
                57344 => TranslationService.GetValue("DetectionHistory"),
                8192 => TranslationService.GetValue("Quarantine"),
                32768 => TranslationService.GetValue("AllowList"),
                16384 => TranslationService.GetValue("History"),
                124 => TranslationService.GetValue("Settings"),
                4 => TranslationService.GetValue("General"),
                8 => TranslationService.GetValue("ScanAndDetections"),
                16 => TranslationService.GetValue("Protection"),
                32 => TranslationService.GetValue("VPN"),
                64 => TranslationService.GetValue("Notifications"),
                65536 => TranslationService.GetValue("MySubscription"),
                2097152 => TranslationService.GetValue("Tools"),
                _ => TranslationService.GetValue("Unknown"),
            };

        /// <summary>
        /// The IDs come from the translated Name, so they depend on the UI language; a name of
        /// "Detection History" gives "checkboxDetectionHistory".
        /// </summary>
        private void SetAutomationProperties()
        {
            string atName = Name.RemoveWhitespaces();
            CheckBoxAutomationId = $"checkbox{atName}";
            LabelAutomationId = $"label{atName}";
            ToggleButtonAutomationId = $"toggleButton{atName}";
        }
    }
}
