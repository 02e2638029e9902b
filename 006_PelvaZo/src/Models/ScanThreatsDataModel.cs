/*
 * One selectable detection row from a scan. It starts selected, gets a localized category from the
 * threat name prefix, and puts a localized volume label in front of boot-sector locations. The
 * trace ID is kept read-only, so callers can match the row back to its scan trace.
 */
using PelvaZo.Services;

using Draberia.Protection.Interop;

using Prism.Mvvm;

namespace PelvaZo.Models
{
    public class ScanThreatsDataModel : BindableBase
    {
        private bool _isSelected;
        private string _name;
        private string _type;
        private _ScanObjectType _objectType;
        private string _location;
        private readonly string _traceId;

        public ScanThreatsDataModel(string threatName, _ScanObjectType objectType, string location, string traceId)
        {
            // Rows start selected, so every detection is included by default unless the user
            // unticks it.
            IsSelected = true;
            Name = threatName;
            Type = FromThreatNameToType(threatName);
            ObjectType = objectType;

            // The location is appended directly after the translated "MBSVolume" text, with no
            // separator added here.
            if (objectType == _ScanObjectType.SCAN_OBJECT_TYPE_BOOT_SEC)
            {
                Location = TranslationService.GetValue("MBSVolume") + location;
            }
            else
            {
                Location = location;
            }

            _traceId = traceId;
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public string Name
        {
            get => _name;
            private set => SetProperty(ref _name, value);
        }

        public string Type
        {
            get => _type;
            private set => SetProperty(ref _type, value);
        }

        public _ScanObjectType ObjectType
        {
            get => _objectType;
            private set => SetProperty(ref _objectType, value);
        }

        public string Location
        {
            get => _location;
            private set => SetProperty(ref _location, value);
        }

        public string TraceId => _traceId;

        /// <summary>
        /// The prefix test is case-sensitive and has no trailing dot. A name that starts with
        /// neither PUP nor PUM is classed as malware, and a null name throws.
        /// </summary>
        private static string FromThreatNameToType(string threatName)
        {
            if (threatName.StartsWith("PUP"))
            {
                return TranslationService.GetValue("PotentiallyUnwantedProgram");
            }
            else if (threatName.StartsWith("PUM"))
            {
                return TranslationService.GetValue("PotentiallyUnwantedModification");
            }
            else
            {
                return TranslationService.GetValue("Malware");
            }
        }
    }
}
