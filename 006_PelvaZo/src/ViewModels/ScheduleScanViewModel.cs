using Draberia.Protection.Interop;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// First step of the scheduled scan wizard, to which the later steps' Back returns: the kind of
    /// scan. A custom scan goes on to its options and folders, which fill the parameters made here; a
    /// threat or quick scan goes on to its name and time, which makes its own.
    /// </summary>
    public class ScheduleScanViewModel : BindableBase, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IScannerController _scanController;
        private _ScanType _scanType = _ScanType.ThreatScan;
        private DelegateCommand _nextCommand;
        private DelegateCommand<string> _closeCommand;

        public ScheduleScanViewModel(IEventAggregator eventAggregator, IScannerController scanController)
        {
            _eventAggregator = eventAggregator;
            _scanController = scanController;
        }

        public bool KeepAlive => false;

        public _ScanType[] ScanTypes { get; } = { _ScanType.ThreatScan, _ScanType.QuickScan, _ScanType.CustomScan };

        public _ScanType ScanType
        {
            get => _scanType;
            set => SetProperty(ref _scanType, value);
        }

        public DelegateCommand NextCommand => _nextCommand ??= new DelegateCommand(OnNextCommand);

        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(_ => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish());

        private void OnNextCommand()
        {
            if (ScanType == _ScanType.CustomScan)
            {
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScanConfigure, new NavigationParameters
                {
                    { "scanType", ScanType },
                    { "scanParameters", _scanController.CreateScanParameters(ScanType) }
                });
            }
            else
            {
                _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.ScheduleScanTimeDate, new NavigationParameters { { "scanType", ScanType } });
            }
        }
    }
}
