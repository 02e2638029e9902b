/*
 * Holds the display data of one quarantined object. Every value except IsSelected is fixed at
 * construction through private setters, so IsSelected is the only property callers can change
 * afterwards.
 */
using System;

using Draberia.Protection.Interop;

using Prism.Mvvm;

namespace PelvaZo.Models
{
    public class QuarantinedItemModel : BindableBase
    {
        private bool _isSelected;
        private string _id;
        private string _name;
        private _CCObjectType _type;
        private DateTime _date;
        private string _location;

        public QuarantinedItemModel(string id, string name, string date, _CCObjectType type, string location)
        {
            Id = id;

            Name = name;

            Type = type;

            // The null provider means the current culture is used. RoundtripKind keeps the zone in
            // the string, so a trailing "Z" gives a Utc Kind and a string with no zone gives
            // Unspecified. An unparsable string throws a FormatException and a null string throws
            // an ArgumentNullException.
            Date = DateTime.Parse(date, null, System.Globalization.DateTimeStyles.RoundtripKind);

            Location = location;
        }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }

        public string Id
        {
            get => _id;
            private set => SetProperty(ref _id, value);
        }

        public string Name
        {
            get => _name;
            private set => SetProperty(ref _name, value);
        }

        public _CCObjectType Type
        {
            get => _type;
            private set => SetProperty(ref _type, value);
        }

        public DateTime Date
        {
            get => _date;
            private set => SetProperty(ref _date, value);
        }

        public string Location
        {
            get => _location;
            private set => SetProperty(ref _location, value);
        }
    }
}
