/*
 * Backs a dialog that offers the protection download link for another device. It copies the link
 * to the clipboard, shows a QR code when the OS passed in is Android or iOS, and moves on to code
 * generation. Next navigates the secondary modal region to GenerateMBCodeView, passing this
 * dialog's telemetry name as navigationSource. Close publishes the event that closes the secondary
 * modal.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Enums;
using PelvaZo.Events;
using System.Windows;

namespace PelvaZo.ViewModels
{
    public class DownloadDraberiaViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private string? _navigationSource;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private DelegateCommand<string>? _closeCommand;
        private DelegateCommand<string>? _nextCommand;
        private DelegateCommand<string>? _copyLinkCommand;
        private Enums.Enums.SupportedOS _os;
        private bool _showQRCode;
        private readonly string _rootTelemetry = "dialogDownloadDraberia";

        public DownloadDraberiaViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
        }

        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);

        public DelegateCommand<string> NextCommand => _nextCommand ??= new DelegateCommand<string>(OnNextCommand);

        public DelegateCommand<string> CopyLinkCommand => _copyLinkCommand ??= new DelegateCommand<string>(OnCopyLinkCommand);

        public bool KeepAlive => false;

        public string URL => "https://downloads.example/getprotection";

        public Enums.Enums.SupportedOS OS
        {
            get => _os;
            set => SetProperty(ref _os, value);
        }

        public bool ShowQRCode
        {
            get => _showQRCode;
            set => SetProperty(ref _showQRCode, value);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The null-conditional read leaves the source null when no parameters were given.
            _navigationSource = navigationContext.Parameters?.GetValue<string>("navigationSource");

            // The os parameter is optional. Without it OS keeps its default value and no QR code
            // is shown.
            if (navigationContext.Parameters.ContainsKey("os"))
            {
                OS = navigationContext.Parameters.GetValue<Enums.Enums.SupportedOS>("os");
                if(OS == Enums.Enums.SupportedOS.Android ||
                    OS == Enums.Enums.SupportedOS.IOS)
                {
                    // ShowQRCode starts false and is only ever set to true here, so other systems
                    // show no code.
                    ShowQRCode = true;
                }
            } 
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void OnCloseCommand(string automationId)
        {
            var closeModalEvent = _eventAggregator.GetEvent<CloseSecondaryModalEvent>();
            closeModalEvent.Publish();
        }

        private void OnNextCommand(string automationId)
        {
            // GenerateMBCodeViewModel reads navigationSource in its OnNavigatedTo and reports it
            // as the Source of its show event; from here it is always dialogDownloadDraberia.
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "GenerateMBCodeView",
                 navigationParameters: new NavigationParameters
                 {
                     { "navigationSource", $"{_rootTelemetry ?? "" }"},
                 });
        }

        private void OnCopyLinkCommand(string automationId)
        {
            // Copies the single fixed value of URL, whatever OS was selected.
            Clipboard.SetText(URL);
        }

    }
}
