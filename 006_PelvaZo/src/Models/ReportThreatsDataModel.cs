/*
 * An immutable row for one threat in a report; its name, object type, location and action are set
 * once in the constructor and have private setters.
 */
using Prism.Mvvm;

namespace PelvaZo.Models
{
    public class ReportThreatsDataModel : BindableBase
    {
        private string _name;
        private string _objectType;
        private string _location;
        private string _action;

        public ReportThreatsDataModel(string threatName, string objectType, string location, string action)
        {
            Name = threatName;
            Type = objectType;
            Location = location;
            // The action is written straight to the field rather than through the setter, so this
            // assignment raises no change notification.
            _action = action;
        }

        public string Name
        {
            get => _name;
            private set => SetProperty(ref _name, value);
        }

        public string Type
        {
            get => _objectType;
            private set => SetProperty(ref _objectType, value);
        }

        public string Location
        {
            get => _location;
            private set => SetProperty(ref _location, value);
        }

        public string Action
        {
            get => _action;
            private set => SetProperty(ref _action, value);
        }
    }
}
