/*
 * Starts either a quick scan or a deep scan, and in both cases then closes the secondary modal by
 * publishing the close event. The quick scan's parameters come from the scan service for the quick
 * scan type. The labels are looked up by translation key each time they are read. The commands
 * take an automation id, but the handlers only pass it along, and closing never uses it.
 */
using Draberia.Protection.Interop;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The AdvancedScanner modal that the scan selection, the scanner card and the deep scan prompt
    /// open: it starts a quick scan or a deep scan, and closes; the scanner's pages follow the scan.
    /// </summary>
    public class AdvancedScannerViewModel : BindableBase
    {
        private readonly IScanService _scanService;
        private readonly IEventAggregator _eventAggregator;
        private DelegateCommand<string> _quickScanCommand;
        private DelegateCommand<string> _deepScanCommand;
        private DelegateCommand<string> _closeCommand;

        public AdvancedScannerViewModel(IScanService scanService, IEventAggregator eventAggregator)
        {
            _scanService = scanService;
            _eventAggregator = eventAggregator;
        }

        public string Title => TranslationService.GetValue("AdvancedScan");
        public string QuickScan => TranslationService.GetValue("QuickScan");
        public string QuickScanDescription => TranslationService.GetValue("QuickScanDescription");
        public string DeepScan => TranslationService.GetValue("DeepScan");
        public string DeepScanDescription => TranslationService.GetValue("DeepScanDescription");

        public DelegateCommand<string> QuickScanCommand => _quickScanCommand ??= new DelegateCommand<string>(OnQuickScanCommand);
        public DelegateCommand<string> DeepScanCommand => _deepScanCommand ??= new DelegateCommand<string>(OnDeepScanCommand);
        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);

        private void OnQuickScanCommand(string automationId)
        {
            // The parameters the service builds for ST_QUICK are handed straight back to
            // StartScan, and the modal is closed only after the start call returns.
            _scanService.StartScan(_scanService.GetScanParameters(_ScanType.ST_QUICK));
            OnCloseCommand(automationId);
        }

        private void OnDeepScanCommand(string automationId)
        {
            _scanService.StartDeepScan();
            OnCloseCommand(automationId);
        }

        private void OnCloseCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
