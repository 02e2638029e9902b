/*
 * A mutable bindable row holding a program's name, publisher, install location and an alert flag;
 * each setter notifies only when the new value differs.
 */
using Prism.Mvvm;

namespace PelvaZo.Models
{
    public class RemoteDesktopProgramModel : BindableBase
    {
        private string _program;
        private bool _alert;
        private string _publisher;
        private string _installLocation;

        public string Program
        {
            get => _program;
            set => SetProperty(ref _program, value);
        }
        public bool Alert
        {
            get => _alert;
            set => SetProperty(ref _alert, value);
        }
        public string Publisher
        {
            get => _publisher;
            set => SetProperty(ref _publisher, value);
        }
        public string InstallLocation
        {
            get => _installLocation;
            set => SetProperty(ref _installLocation, value);
        }
    }
}
