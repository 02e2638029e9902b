/*
 * Backs the What's New side panel: each navigation to it loads a fresh list of entries from the
 * content service and records analytics events for showing and closing the panel. SeeMoreCommand
 * opens one entry in a tertiary modal, and SeeHistoryCommand records a page-launch event and then
 * opens the version history page through the OS facilities. Nothing is kept between visits, since
 * KeepAlive is false and the list is rebuilt on every navigation.
 */
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using System.Collections.ObjectModel;
using System.Linq;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels.Notifications
{
    /// <summary>
    /// View model for the Whats New Center side panel
    /// </summary>
    public class WhatsNewHistoryViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IWhatsNewContentService _whatsNewContentService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IOSFacilities _osFacilities;

        private ObservableCollection<WhatsNewCenterEntry> _whatsNewItems;
        private DelegateCommand<string> _seeHistoryCommand;
        private DelegateCommand<WhatsNewCenterEntry> _seeMoreCommand;

        /// <summary>
        /// Prefix for telemetry source strings; OnSeeMore appends ".buttonSeeMore" and OnSeeHistory
        /// appends the automation id.
        /// </summary>
        private readonly string _rootTelemetry = "notificationCenterWhatsNew";

        /// <summary>
        /// Constructor
        /// </summary>
        public WhatsNewHistoryViewModel(IWhatsNewContentService whatsNewContentService,
            IEventAggregator eventAggregator,
            IAmplitudeService amplitudeService,
            IOSFacilities osFacilities)
        {
            _whatsNewContentService = whatsNewContentService;
            _eventAggregator = eventAggregator;
            _amplitudeService = amplitudeService;
            _osFacilities = osFacilities;
        }

        #region INavigationAware

        /// <inheritdoc />
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // A new collection replaces the old one, and EntriesAvailable follows it.
            WhatsNewItems = new ObservableCollection<WhatsNewCenterEntry>(_whatsNewContentService.GetWhatsNewCenterList());
            // The WhatsNewItems setter notifies only for its own property, so the computed
            // EntriesAvailable has to be raised here by hand.
            RaisePropertyChanged(nameof(EntriesAvailable));
            _amplitudeService.AddEvent("Show WhatsNewHistory");
        }

        /// <inheritdoc />
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        /// <inheritdoc />
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _amplitudeService.AddEvent("Close WhatsNewHistory");
        }
        #endregion

        /// <inheritdoc />
        public bool KeepAlive => false;

        public DelegateCommand<WhatsNewCenterEntry> SeeMoreCommand => _seeMoreCommand ??= new DelegateCommand<WhatsNewCenterEntry>(OnSeeMore);

        public DelegateCommand<string> SeeHistoryCommand => _seeHistoryCommand ?? (_seeHistoryCommand = new DelegateCommand<string>(OnSeeHistory));

        public ObservableCollection<WhatsNewCenterEntry> WhatsNewItems
        {
            get => _whatsNewItems;
            set => SetProperty(ref _whatsNewItems, value);
        }

        /// <summary>
        /// Checks only the current list; edits to its contents raise nothing here, and only
        /// OnNavigatedTo raises this property's change.
        /// </summary>
        public bool EntriesAvailable => WhatsNewItems?.Any() ?? false;

        private void OnSeeMore(WhatsNewCenterEntry whatsNewEntry)
        {
            // Hands the entry's modal item and a source tag to the What's New tertiary modal; the
            // tag reads notificationCenterWhatsNew.buttonSeeMore.
            _eventAggregator.GetEvent<DisplayTertiaryModalEvent>().Publish(TertiaryModalType.WhatsNew,
                new NavigationParameters
                {
                    { "whatsNewItem", whatsNewEntry.WhatsNewModalItem },
                    { "source", $"{_rootTelemetry}.buttonSeeMore" }
                }
            );
        }

        private void OnSeeHistory(string automationId)
        {
            // The source joins the root prefix and the argument, so an automation id of
            // linkHistory gives notificationCenterWhatsNew.linkHistory; the page address is
            // recorded before it is opened.
            _amplitudeService.AddEvent("Launch Page", new AmplitudeEventProperties
            {
                Source = $"{_rootTelemetry}.{automationId}",
                Type = "generic",
                Url = "https://links.example/windows/support/version_history"
            });

            // Opens the same address that was just recorded, handing it to the OS facilities
            // rather than showing it in the panel.
            _osFacilities.OpenUrl(new System.Uri("https://links.example/windows/support/version_history"));
        }
    }
}
