/*
 * Wraps one protected application entry as a bindable item. It is built either from a ProtectedApp
 * record or as an empty entry that starts protected with an unknown family. Toggling Protected
 * publishes ProtectedSettingChangedEvent through the injected event aggregator, with the model
 * itself as payload, so subscribers learn which entry changed.
 */
using PelvaZo.Services;

using Draberia.Protection.Interop;

using Prism.Events;
using Prism.Mvvm;
using PelvaZo.Events;

namespace PelvaZo.Models
{
    public class ProtectedApplicationDataModel : BindableBase
    {
        private string _applicationName;
        private string _fileName;
        private string _id;
        private bool _protected;
        private _AeAppFamilyId _programType;
        private readonly IEventAggregator _eventAggregator;

        public ProtectedApplicationDataModel(IEventAggregator eventAggregator, ProtectedApp app)
        {
            _eventAggregator = eventAggregator;
            _applicationName = app.DisplayName;
            _fileName = app.FileName;
            _protected = app.Shielded;
            _programType = app.Family;
            _id = app.Id;
        }

        /// <summary>
        /// Blank entry: empty strings, protection on and the unknown process family, so a new item
        /// defaults to shielded.
        /// </summary>
        public ProtectedApplicationDataModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
            _applicationName = "";
            _fileName = "";
            _protected = true;
            _programType = _AeAppFamilyId.PROCESS_FAMILY_UNKNOWN;
            _id = "";
        }

        public string Id
        {
            get => _id;
            // Plain assignment, so changing Id raises no property-change notification.
            set => _id = value;
        }

        public string ApplicationName
        {
            get => _applicationName;
            set => SetProperty(ref _applicationName, value);
        }

        public string FileName
        {
            get => _fileName;
            set => SetProperty(ref _fileName, value);
        }

        public bool Protected
        {
            get => _protected;
            set
            {
                // The guard makes the event publish only on a real change; SetProperty alone would
                // skip an equal value but the Publish call would still run.
                if (value != _protected)
                {
                    SetProperty(ref _protected, value);
                    _eventAggregator.GetEvent<ProtectedSettingChangedEvent>().Publish(this);
                }
            }
        }

        public _AeAppFamilyId ProgramType
        {
            get => _programType;
            set => SetProperty(ref _programType, value);
        }
    }
}
