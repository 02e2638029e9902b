/*
 * Confirmation modal for shredding. OnNavigatedTo copies the item count and status text passed by
 * the caller, and the user picks one of three modes, Basic by default. The shred command closes
 * the modal, starts the shredding service in the chosen mode and records an analytics event.
 * Closing, with or without shredding, publishes CloseSecondaryModalEvent so the host of secondary
 * modals removes this one.
 */
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels.SecondaryModals
{
    /// <summary>
    /// The shredder's confirmation modal (SecondaryModalType.FilesShred): shows what the list holds,
    /// lets the user pick how thoroughly to shred and starts the shredding service's run.
    /// </summary>
    public class FilesShredViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IFileShredderService _fileShredderService;
        /// <summary>
        /// Prefix of the event source, which comes out as dialogFilesShred followed by the
        /// automation id.
        /// </summary>
        private readonly string _rootTelemetry = "dialogFilesShred";
        private DelegateCommand<string> _shredCommand;
        private DelegateCommand<string> _closeCommand;
        private string _itemsStatus;
        private int _itemsCount;
        private ShreddingMode _shreddingMode = ShreddingMode.Basic;

        public FilesShredViewModel(IEventAggregator eventAggregator, IAmplitudeService amplitudeService, IFileShredderService fileShredderService)
        {
            _eventAggregator = eventAggregator;
            _amplitudeService = amplitudeService;
            _fileShredderService = fileShredderService;
        }

        /// <summary>
        /// The modes the picker offers; ShreddingMode holds the one chosen.
        /// </summary>
        public ShreddingMode[] ShreddingModes { get; } = [ShreddingMode.Basic, ShreddingMode.Thorough, ShreddingMode.Paranoid];

        public ShreddingMode ShreddingMode
        {
            get => _shreddingMode;
            set => SetProperty(ref _shreddingMode, value);
        }

        public string ItemsStatus
        {
            get => _itemsStatus;
            set => SetProperty(ref _itemsStatus, value);
        }

        public int ItemsCount
        {
            get => _itemsCount;
            set => SetProperty(ref _itemsCount, value);
        }

        public DelegateCommand<string> ShredCommand => _shredCommand ??= new DelegateCommand<string>(OnShredCommand);

        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(_ => Close());

        /// <summary>
        /// False lets the region remove this view once it is navigated away from.
        /// </summary>
        public bool KeepAlive => false;

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Both values come from the navigation parameters set by the code that opens the
            // modal.
            ItemsStatus = navigationContext.Parameters.GetValue<string>("ItemsStatus");
            ItemsCount = navigationContext.Parameters.GetValue<int>("ItemsCount");
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext) { }

        private void OnShredCommand(string automationId)
        {
            // The modal closes before the run starts; ShreddingMode is still read from this
            // instance afterwards.
            Close();
            _fileShredderService.Start(ShreddingMode);
            // The event type is the mode's name in lower case, so Paranoid is sent as paranoid.
            _amplitudeService.AddEvent("Start Shred", new AmplitudeEventProperties
            {
                Source = $"{_rootTelemetry}.{automationId}",
                Type = ShreddingMode.ToString().ToLowerInvariant()
            });
        }

        private void Close() => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }
}
