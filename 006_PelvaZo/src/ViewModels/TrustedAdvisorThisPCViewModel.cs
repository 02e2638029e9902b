/*
 * Backs a page that sorts security advisor items into problem, suggestion, locked, ignored and
 * success lists, and shows the score and license state read from services. Item changes from the
 * security advisor service are marshalled onto the captured synchronization context. There, each
 * changed item is taken out of lists it no longer fits and added to the one that matches its
 * ignored flag, state and suggestion status. User commands log telemetry, then ignore, restore or
 * resolve items through the service, raise dialogs and modals, or open a purchase URL. Leaving the
 * page detaches the service handlers and disposes held subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Interfaces;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using SecurityAdvisorEnums = PelvaZo.Core.SecurityAdvisorEnums;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public partial class TrustedAdvisorThisPcViewModel : BindableBase, INavigationAware 
    {
        /// <summary>
        /// Prefix for telemetry and navigation source strings, joined to a command's automation ID
        /// with a dot, such as "pageTrustedAdvisor.someButton".
        /// </summary>
        private readonly string _rootTelemetry = "pageTrustedAdvisor";

        private readonly IEventAggregator _eventAggregator;
        private readonly ISecurityAdvisorService _securityAdvisorService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ICymeTro _cymeTro;
        private readonly ITrustedAdvisorScoreService _advisorScoreService;
        private readonly ILicenseService _licenseService;
        private readonly IOSFacilities _osFacilities;
        private readonly ICartUrlService _cartUrlService;
        private DelegateCommand<string> _showStatusDescriptionCommand;
        private DelegateCommand<string> _seeProtectionPlansCommand;
        private DelegateCommand<string> _trialAvailableCommand;
        private DelegateCommand<string> _expandCommand;
        private DelegateCommand<object> _ignoreCommand;
        private DelegateCommand<object> _restoreCommand;
        private DelegateCommand<object> _actionCommand;
        private DelegateCommand<object> _actionCompletedCommand;

        /// <summary>
        /// Subscriptions kept alive for the page's lifetime; OnNavigatedFrom disposes and empties
        /// this list.
        /// </summary>
        private readonly List<IDisposable> _disposables = new();
        private ObservableCollection<SecurityAdvisorItem> _problemItems = new();
        private ObservableCollection<SecurityAdvisorItem> _lockedItems = new();
        private ObservableCollection<SecurityAdvisorItem> _ignoredItems = new();
        private ObservableCollection<SecurityAdvisorItem> _successItems = new();
        private ObservableCollection<SecurityAdvisorItem> _suggestionItems = new();
        /// <summary>
        /// Expanded flags decide whether Insert re-sorts a list. A collapsed list is re-sorted
        /// after each insert, while an expanded list keeps new items at its end.
        /// </summary>
        private bool _ignoredItemsExpanded;
        private bool _problemItemsExpanded;
        private bool _successItemsExpanded;
        private bool _lockedItemsExpanded;
        private bool _suggestionItemsExpanded;

        // Used for updates received by background threads
        // e.g. Via security advisor item changed events
        private readonly SynchronizationContext _synchronizationContext = SynchronizationContext.Current;

        /// <summary>
        /// Shows the confirmation dialog used before an item is ignored.
        /// </summary>
        private IDialogService _dialogService;
        /// <summary>
        /// Seconds ExecuteActionCommand waits before asking the service to resolve an item.
        /// </summary>
        private const double RESOLVE_ITEM_DELAY = 0.5;

        public TrustedAdvisorThisPcViewModel(
            IEventAggregator eventAggregator,
            ISecurityAdvisorService securityAdvisorService,
            IAmplitudeService amplitudeService,
            ILicenseService licenseService,
            ICymeTro cymeTro,
            ITrustedAdvisorScoreService advisorScoreService,
            IDialogService dialogService,
            IOSFacilities osFacilities,
            ICartUrlService cartUrlService)
        {
            _eventAggregator = eventAggregator;
            _securityAdvisorService = securityAdvisorService;
            _amplitudeService = amplitudeService;
            _cymeTro = cymeTro;
            _advisorScoreService = advisorScoreService;
            _licenseService = licenseService;
            _dialogService = dialogService;
            _osFacilities = osFacilities;
            _cartUrlService = cartUrlService;
        }

        /// <summary>
        /// Handles when this page is navigated away from.
        /// Unsubscribes from service events and disposes subscriptions.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Unsubscribe from the event when page is navigated away
            _securityAdvisorService.MonitoredItemChanged -= OnMonitoredItemChanged;
            _advisorScoreService.ScoreUpdated -= OnScoreUpdated;
            _licenseService.LicenseStatePremiumChanged -= OnLicenseStateChanged;

            // Open Panels Unsubscription
            _securityAdvisorService.OpenTamperProtectionPanel -= OnOpenTamperProtection;
            _securityAdvisorService.OpenScannerPanel -= OnOpenScannerPanel;
            _securityAdvisorService.OpenScanSchedulePanel -= OnOpenScannerPanel;
            _securityAdvisorService.OpenDFPScanPage -= OnOpenDFPScanPage;
            _securityAdvisorService.OpenIdentityProtection -= OnOpenIdentityProtection;
            _securityAdvisorService.OpenPrivacyControls -= OnOpenPrivacyControls;
            _securityAdvisorService.OpenRemoteDesktopPrograms -= OnOpenRemoteDesktopPrograms;
            _securityAdvisorService.OpenWebcamMonitoring -= OnOpenWebcamMonitoring;

            // Walks backwards so that RemoveAt never shifts an entry not yet visited. Null entries
            // are removed without being disposed.
            for (var i = _disposables.Count - 1; i >= 0; i--)
            {
                _disposables[i]?.Dispose();
                _disposables.RemoveAt(i);
            }

            // Telemetry for closing the page, sent after all handlers are detached.
            _amplitudeService.AddEvent("Close TrustedAdvisor", null);
        }

        /// <summary>
        /// Indicates whether this page is the navigation target
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Always true, so navigation reuses this instance instead of creating a new view
            // model.
            return true;
        }

        public ObservableCollection<SecurityAdvisorItem> ProblemItems
        {
            get => _problemItems;
            set
            {
                // Detaches the handler from the outgoing collection only when a different instance
                // is assigned.
                if (_problemItems != null && !ReferenceEquals(_problemItems, value))
                {
                    _problemItems.CollectionChanged -= OnProblemItemsCollectionChanged;
                }

                SetProperty(ref _problemItems, value);

                if (_problemItems != null)
                {
                    _problemItems.CollectionChanged += OnProblemItemsCollectionChanged;
                }

                // The title and visibility properties are computed from ProblemItems.Count and
                // have no backing field, so they must be raised whenever the collection instance
                // changes.
                RaisePropertyChanged(nameof(ErrorGroupTitle));
                RaisePropertyChanged(nameof(ErrorGroupVisible));
                RaisePropertyChanged(nameof(AllClearVisible));
            }
        }

        public ObservableCollection<SecurityAdvisorItem> SuggestionItems
        {
            get => _suggestionItems;
            set
            {
                if (_suggestionItems != null && !ReferenceEquals(_suggestionItems, value))
                {
                    _suggestionItems.CollectionChanged -= OnSuggestionItemsCollectionChanged;
                }

                SetProperty(ref _suggestionItems, value);

                if (_suggestionItems != null)
                {
                    _suggestionItems.CollectionChanged += OnSuggestionItemsCollectionChanged;
                }

                RaisePropertyChanged(nameof(SuggestionGroupTitle));
                RaisePropertyChanged(nameof(SuggestionGroupVisible));
                RaisePropertyChanged(nameof(AllClearVisible));
            }
        }

        /// <summary>
        /// Unlike ProblemItems and SuggestionItems, these setters attach no CollectionChanged
        /// handler. Code that empties IgnoredItems collapses the group itself, as
        /// ExecuteRestoreCommand does.
        /// </summary>
        public ObservableCollection<SecurityAdvisorItem> LockedItems
        {
            get => _lockedItems;
            set => SetProperty(ref _lockedItems, value);
        }

        public ObservableCollection<SecurityAdvisorItem> IgnoredItems
        {
            get => _ignoredItems;
            set => SetProperty(ref _ignoredItems, value);
        }

        public ObservableCollection<SecurityAdvisorItem> SuccessItems
        {
            get => _successItems;
            set => SetProperty(ref _successItems, value);
        }

        public bool ProblemItemsExpanded
        {
            get => _problemItemsExpanded;
            set
            {
                SetProperty(ref _problemItemsExpanded, value);
            }
        }

        public bool SuccessItemsExpanded
        {
            get => _successItemsExpanded;
            set
            {
                SetProperty(ref _successItemsExpanded, value);
            }
        }

        public bool IgnoredItemsExpanded
        {
            get => _ignoredItemsExpanded;
            set
            {
                SetProperty(ref _ignoredItemsExpanded, value);
            }
        }

        public bool LockedItemsExpanded
        {
            get => _lockedItemsExpanded;
            set
            {
                SetProperty(ref _lockedItemsExpanded, value);
            }
        }

        public bool SuggestionItemsExpanded
        {
            get => _suggestionItemsExpanded;
            set
            {
                SetProperty(ref _suggestionItemsExpanded, value);
            }
        }

        /// <summary>
        /// Pass-through license values. They are refreshed in the view only when
        /// OnLicenseStateChanged raises them.
        /// </summary>
        public bool PremiumTrialAvailable => _licenseService.PremiumTrialAvailable;

        public bool IsFree => _licenseService.LicenseStatePremium == _LicenseStateEnum.LICENSE_STATE_FREE;

        /// <summary>
        /// Score values come straight from the score service. OnScoreUpdated raises them, because
        /// this class does not store them.
        /// </summary>
        public int Score => _advisorScoreService.Score;

        public int PreviousScore => _advisorScoreService.LastSeenScore;

        public PelvaZo.Core.SecurityAdvisorEnums.TrustedAdvisorState State => _advisorScoreService.State;

        /// <summary>
        /// Name of the group to display at the top of the issues list
        /// </summary>
        public string ErrorGroupTitle => ProblemItems.Count == 1
            ? $"{TranslationService.GetValue("SecureYourDeviceIn1QuickStep")}"
            : string.Format(TranslationService.GetValue("SecureYourDeviceInXQuickSteps"), ProblemItems.Count);

        public string SuggestionGroupTitle => SuggestionItems.Count == 1
            ? $"{TranslationService.GetValue("1SuggestionItem")}"
            : string.Format(TranslationService.GetValue("XSugestionItems"), SuggestionItems.Count);

        /// <summary>
        /// These flags drive which groups are shown. The all-clear state appears only when both the
        /// problem and suggestion lists are empty.
        /// </summary>
        public bool ErrorGroupVisible => ProblemItems.Count > 0;
        public bool SuggestionGroupVisible => SuggestionItems.Count > 0;

        public bool AllClearVisible => SuggestionItems.Count == 0 && ProblemItems.Count == 0;

        #region Commands

        /// <summary>
        /// Each command is created on first access and cached, so bindings always see the same
        /// instance.
        /// </summary>
        public DelegateCommand<string> ShowStatusDescriptionCommand => _showStatusDescriptionCommand ?? (_showStatusDescriptionCommand = new DelegateCommand<string>(ExecuteShowStatusDescription));

        public DelegateCommand<string> SeeProtectionPlansCommand => _seeProtectionPlansCommand ?? (_seeProtectionPlansCommand = new DelegateCommand<string>(ExecuteSeeProtectionPlans));

        public DelegateCommand<string> TrialAvailableCommand => _trialAvailableCommand ?? (_trialAvailableCommand = new DelegateCommand<string>(ExecuteTrialAvailableCommand));

        public DelegateCommand<string> ExpandCommand => _expandCommand ?? (_expandCommand = new DelegateCommand<string>(ExecuteExpandCommand));

        public DelegateCommand<object> IgnoreCommand => _ignoreCommand ?? (_ignoreCommand = new DelegateCommand<object>(ExecuteIgnoreCommand));

        public DelegateCommand<object> RestoreCommand => _restoreCommand ?? (_restoreCommand = new DelegateCommand<object>(ExecuteRestoreCommand));

        public DelegateCommand<object> ActionCommand => _actionCommand ?? (_actionCommand = new DelegateCommand<object>(ExecuteActionCommand));

        public DelegateCommand<object> ActionCompletedCommand => _actionCompletedCommand ?? (_actionCompletedCommand = new DelegateCommand<object>(ExecuteActionCompletedCommand));

        private void ExecuteShowStatusDescription(string automationId)
        {
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.TrustedAdvisorStatusDescription, null);
        }

        private void ExecuteTrialAvailableCommand(string automationId)
        {
            // Passes the telemetry source so the trial modal can attribute where it was opened
            // from.
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.TrialAvailable,
                new NavigationParameters {{"navigationSource", _rootTelemetry + "." + automationId}});
        }

        private void ExecuteSeeProtectionPlans(string automationId)
        {
            // Builds the cart URL, records it in the "Launch Cart" event, then opens it. new Uri
            // throws if the service returns a string that is not an absolute URI.
            var url = _cartUrlService.BuildBuyAppUrl("mb5-trusted-advisor", null);
            _amplitudeService.AddEvent("Launch Cart", new AmplitudeEventProperties
            {
                Source = _rootTelemetry + "." + automationId,
                Type = "product",
                Url = url
            });

            _osFacilities.OpenUrl(new Uri(url));
        }

        private void ExecuteExpandCommand(string parameter)
        {
            _amplitudeService.AddEvent("Update TrustedAdvisor", new AmplitudeEventProperties
            {
                Content = parameter,
                Action = "expanded",
                Type = "card"
            });
        }

        private void ExecuteIgnoreCommand(object parameter)
        {
            // Any parameter that is not a SecurityAdvisorItem is ignored, here and in the other
            // item commands.
            if (parameter is SecurityAdvisorItem item)
            {
                DialogParameters parameters = new DialogParameters
                {
                    { "header", TranslationService.GetValue("IgnoreSecurityAdvisorItemHeader") },
                    { "body", TranslationService.GetValue("IgnoreSecurityAdvisorItemBody") },
                    { "buttonTextPrimary", TranslationService.GetValue("Ignore") },
                    { "buttonTextSecondary", TranslationService.GetValue("Cancel") },
                    { "buttonResultPrimary", ButtonResult.Yes },
                    { "buttonResultSecondary", ButtonResult.No },
                    { "title", TranslationService.GetValue("IgnoreSecurityAdvisorItemHeader") },
                    { "height", 252 },
                    { "width", 508 },
                    { "automationID", "dialogIgnoreSecurityAdvisorItem" },
                };

                // The callback acts only on ButtonResult.Yes, which the primary Ignore button
                // returns. Cancel returns No, and closing the dialog any other way changes
                // nothing.
                _dialogService.ShowDialog("SimpleDialog", parameters, r =>
                {
                    if (r.Result == ButtonResult.Yes)
                    {
                        _amplitudeService.AddEvent("Update TrustedAdvisor", new AmplitudeEventProperties
                        {
                            Content = item.Type.ToString(),
                            Action = "ignored",
                            Type = "issue"
                        });

                        // The service is told first, then the item is removed from the visible
                        // list that IsSuggestion selects. That list's CollectionChanged handler
                        // updates the titles and may collapse the group.
                        _securityAdvisorService.IgnoreItem(item);

                        if (_securityAdvisorService.IsSuggestion(item))
                        {
                            SuggestionItems.Remove(item);
                        }
                        else
                        {
                            ProblemItems.Remove(item);
                        }
                    }
                });
            }
        }

        private void ExecuteRestoreCommand(object parameter)
        {
            if (parameter is SecurityAdvisorItem item)
            {
                _amplitudeService.AddEvent("Update TrustedAdvisor", new AmplitudeEventProperties
                {
                    Content = item.Type.ToString(),
                    Action = "restored",
                    Type = "issue"
                });

                // Restores without a confirmation dialog, unlike ignoring.
                _securityAdvisorService.RestoreItem(item, true);

                IgnoredItems.Remove(item);

                // IgnoredItems has no CollectionChanged handler, so the group is collapsed here
                // when the last ignored item is restored.
                if (IgnoredItems.Count == 0)
                {
                    IgnoredItemsExpanded = false;
                }
            }
        }

        private void ExecuteActionCommand(object parameter)
        {
            if (parameter is SecurityAdvisorItem item)
            {
                _amplitudeService.AddEvent("Update TrustedAdvisor", new AmplitudeEventProperties
                {
                    Content = item.Type.ToString(),
                    Action = "resolved",
                    Type = "issue"
                });

                // Runs on a thread-pool thread so the UI is not blocked during the delay.
                // ResolveInProgress is set on that thread before the wait.
                Task.Run(async () =>
                {
                    item.ResolveInProgress = true;

                    // Delay execution for aesthetic purposes
                    await Task.Delay(TimeSpan.FromSeconds(RESOLVE_ITEM_DELAY));

                    // Send blocks the background task until ResolveItem has run on the captured
                    // context, so the service call happens on the thread that built this view
                    // model.
                    _synchronizationContext.Send(_ =>
                    {
                        _securityAdvisorService.ResolveItem(item);
                    }, null);
                });
            }
        }

        /// <summary>
        /// Removes a resolved item from the suggestion or problem list. Unlike the ignore path, it
        /// does not call the service first.
        /// </summary>
        private void ExecuteActionCompletedCommand(object parameter)
        {
            if (parameter is SecurityAdvisorItem item)
            {
                if (_securityAdvisorService.IsSuggestion(item))
                {
                    SuggestionItems.Remove(item);
                }
                else
                {
                    ProblemItems.Remove(item);
                }
            }
        }

        private void OnMonitoredItemChanged(SecurityAdvisorItem item)
        {
            // Send marshals the event onto the captured context and blocks the raising thread
            // until the lists have been updated. This keeps collection changes on the thread the
            // bindings observe.
            _synchronizationContext.Send(advisorItem => OnSafeMonitoredItemChanged((SecurityAdvisorItem)advisorItem), item);
        }

        /// <summary>
        /// The suggestion list is checked against the Problem state because suggestions are Problem
        /// items that IsSuggestion flags. Ignored items are never removed from IgnoredItems here.
        /// </summary>
        private void OnSafeMonitoredItemChanged(SecurityAdvisorItem item)
        {
            // Remove from other collections, except for currently ignored item.
            Remove(SecurityAdvisorEnums.ItemState.Success, SuccessItems, item);
            Remove(SecurityAdvisorEnums.ItemState.Problem, ProblemItems, item);
            Remove(SecurityAdvisorEnums.ItemState.Problem, SuggestionItems, item);

            // Checks run in a fixed order: the ignored flag wins over state, and Problem items are
            // split between suggestions and problems. Any state other than Success, Problem or
            // Locked leaves the item out of every list.
            if (item.Ignored)
            {
                Insert(IgnoredItemsExpanded, IgnoredItems, item);
            }
            else if (item.State == SecurityAdvisorEnums.ItemState.Success)
            {
                Insert(SuccessItemsExpanded, SuccessItems, item);
            }
            else if (item.State == SecurityAdvisorEnums.ItemState.Problem)
            {
                if (_securityAdvisorService.IsSuggestion(item))
                {
                    Insert(SuggestionItemsExpanded, SuggestionItems, item);
                }
                else
                {
                    Insert(ProblemItemsExpanded, ProblemItems, item);
                }
            }
            else if (item.State == SecurityAdvisorEnums.ItemState.Locked)
            {
                Insert(LockedItemsExpanded, LockedItems, item);
            }
        }

        /// <summary>
        /// Does nothing when the item's current state matches the state the collection holds.
        /// Otherwise it removes the first entry with the same Type, matched by Type and not by
        /// reference, so a fresh instance replaces a cached one.
        /// </summary>
        private void Remove(SecurityAdvisorEnums.ItemState state, ObservableCollection<SecurityAdvisorItem> collection, SecurityAdvisorItem item)
        {
            if (item.State == state)
            {
                return;
            }

            var cachedItem = collection.FirstOrDefault(x => x.Type == item.Type);
            if (cachedItem != null)
            {
                collection.Remove(cachedItem);
            }
        }

        private void Insert(bool expanded, ObservableCollection<SecurityAdvisorItem> collection, SecurityAdvisorItem item)
        {
            // Items are unique by Type within a list. A second item of the same Type is dropped,
            // and the existing instance is kept.
            if (collection.Any(x => x.Type == item.Type))
            {
                return;
            }

            collection.Add(item);

            // A collapsed list is re-sorted in place with the item type's default comparer, using
            // a simple exchange sort. For [B, C, A] with A<B<C, i=0 swaps B and A to give [A, C,
            // B], then i=1 swaps C and B to give [A, B, C]. Each swap goes through the indexer and
            // raises Replace notifications.
            if (!expanded)
            {
                for (var i = 0; i < collection.Count - 1; ++i)
                {
                    for (var j = i + 1; j < collection.Count; ++j)
                    {
                        if (Comparer<SecurityAdvisorItem>.Default.Compare(collection[i], collection[j]) > 0)
                        {
                            (collection[i], collection[j]) = (collection[j], collection[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignores the new score it is passed and re-reads all three values from the service
        /// through the properties.
        /// </summary>
        private void OnScoreUpdated(int _)
        {
            RaisePropertyChanged(nameof(Score));
            RaisePropertyChanged(nameof(PreviousScore));
            RaisePropertyChanged(nameof(State));
        }

        #endregion

        /// <summary>
        /// The new state it is passed is unused; the properties re-read the license service.
        /// </summary>
        private void OnLicenseStateChanged(_LicenseStateEnum _)
        {
            RaisePropertyChanged(nameof(IsFree));
            RaisePropertyChanged(nameof(PremiumTrialAvailable));
        }

        private void OnProblemItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Raised on every change, including the Replace notifications caused by sorting swaps.
            RaisePropertyChanged(nameof(ErrorGroupTitle));
            RaisePropertyChanged(nameof(ErrorGroupVisible));
            RaisePropertyChanged(nameof(AllClearVisible));

            // Only a removal that empties the list collapses the group. Additions never expand it.
            if (e.Action == NotifyCollectionChangedAction.Remove && sender is ObservableCollection<SecurityAdvisorItem> collection)
            {
                if (collection.Count == 0)
                {
                    ProblemItemsExpanded = false;
                }
            }
        }

        private void OnSuggestionItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(nameof(SuggestionGroupTitle));
            RaisePropertyChanged(nameof(SuggestionGroupVisible));
            RaisePropertyChanged(nameof(AllClearVisible));

            if (e.Action == NotifyCollectionChangedAction.Remove && sender is ObservableCollection<SecurityAdvisorItem> collection)
            {
                if (collection.Count == 0)
                {
                    SuggestionItemsExpanded = false;
                }
            }
        }
        private void OnOpenTamperProtection()
        {
            // Navigates the main region to the Antivirus settings page before opening the tamper
            // protection modal on top of it.
            _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(
                IMainContentRegionNavigationParams.Settings(SettingsPage.Antivirus, null));
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.TamperProtection, null);
        }

        private void OnOpenScannerPanel()
        {
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.Scanner, null);
        }

        /// <summary>
        /// Opens the scanner modal and passes the ScanScheduler tab as a navigation parameter.
        /// </summary>
        private void OnOpenScanSchedulePanel()
        {
            _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.Scanner, 
                new NavigationParameters {{"tab", ScannerTab.ScanScheduler}});
        }

        private void OnOpenDFPScanPage()
        {            
            _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(
                IMainContentRegionNavigationParams.Identity(IdentityPage.DataBreach, null));
        }

        private void OnOpenIdentityProtection()
        {
            _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(
                IMainContentRegionNavigationParams.Identity(IdentityPage.PrivacyControls, null));
        }

        private void OnOpenPrivacyControls()
        {            
            _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(
                IMainContentRegionNavigationParams.PrivacyControls(PrivacyControlsTab.WindowsPrivacySettings, null));
        }

        private void OnOpenRemoteDesktopPrograms()
        {            
            _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(
                IMainContentRegionNavigationParams.PrivacyControls(PrivacyControlsTab.RemoteDesktopPrograms, null));
        }

        private void OnOpenWebcamMonitoring()
        {            
            _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(
                IMainContentRegionNavigationParams.PrivacyControls(PrivacyControlsTab.WebcamMonitoring, null));
        }

        /// <summary>
        /// Predicates that split non-ignored items by IsSuggestion. An ignored item matches neither
        /// predicate.
        /// </summary>
        private bool IsActiveProblem(SecurityAdvisorItem x)
        {
            return !x.Ignored && !_securityAdvisorService.IsSuggestion(x);
        }

        private bool IsActiveSuggestion(SecurityAdvisorItem x)
        {
            return !x.Ignored && _securityAdvisorService.IsSuggestion(x);
        }
    }
}
