/*
 * Lets the user type a website into the secondary modal and saves it to the web protection
 * exclusions through the MWAC service. OnNavigatedTo picks the mode from the "exclusion"
 * parameter. Resource holds the text, and its setter keeps the Save button's enabled state
 * current. Save picks the exclusion type from the text, then either updates or adds an entry and
 * closes the modal. Back and Cancel leave without writing anything.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Core.Extensions;
using PelvaZo.Events;
using PelvaZo.Models;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Draberia.Protection.Interop;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// View model for adding a website (a domain or an IP address) to web protection's allow list,
    /// prefilled with a blocked website when navigation passes one (AddWebsite, AddException, EditExclusion),
    /// or editing one when navigation passes an "exclusion" item (the ExclusionListWeb modal).
    /// Written as AllowList_AddApplicationViewModel.
    /// </summary>
    public class AllowList_AddWebsiteViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        readonly IEventAggregator _eventAggregator;
        readonly IRegionManager _regionManager;
        readonly IMWACService _mwacService;
        readonly IAmplitudeService _amplitudeService;
        private DelegateCommand<string>? _cancelCommand;
        private DelegateCommand<string>? _backCommand;
        private DelegateCommand<string>? _deleteCommand;
        private DelegateCommand<string>? _saveCommand;

        /// <summary>
        /// Set only by OnNavigatedTo's edit branch. Since KeepAlive is false, a new view model is
        /// built for each visit, so these never carry over from an earlier edit.
        /// </summary>
        private bool _isEditing;
        private AllowListItem _editingItem;

        private string _resource = "";

        public AllowList_AddWebsiteViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IMWACService mwacService, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _mwacService = mwacService;
            _amplitudeService = amplitudeService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The detection history and the RTP report offer a blocked website to add: its domain, or its IP address.
            if (navigationContext.Parameters["exclusion"] is AllowWebsiteItem website)
            {
                // A blocked website only prefills the field; IsEditing stays false, so Save adds a
                // new exclusion.
                Resource = (website.Type == CommonExclusionType.IP ? website.IP : website.Domain) ?? "";
            }
            else if (navigationContext.Parameters.ContainsKey("exclusion"))
            {
                // Any other value under "exclusion" is read as an existing entry; Save later needs
                // its MWAC controller entry to update it.
                _editingItem = navigationContext.Parameters.GetValue<AllowListItem>("exclusion");
                Resource = _editingItem.Location;
                IsEditing = true;
            }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public bool KeepAlive => false;

        public DelegateCommand<string> CancelCommand => _cancelCommand ??= new DelegateCommand<string>(ExecuteCancelCommand);
        public DelegateCommand<string> BackCommand => _backCommand ??= new DelegateCommand<string>(ExecuteBackCommand);
        public DelegateCommand<string> DeleteCommand => _deleteCommand ??= new DelegateCommand<string>(ExecuteDeleteCommand);

        /// <summary>
        /// Save is enabled only while Resource is an IP address or a bare domain.
        /// </summary>
        public DelegateCommand<string> SaveCommand => _saveCommand ?? (_saveCommand =
            new DelegateCommand<string>(ExecuteSaveCommand)).ObservesCanExecute(() => CanExecuteSave);

        public bool IsEditing
        {
            get => _isEditing;
            set => SetProperty(ref _isEditing, value);
        }

        public string Resource
        {
            get => _resource;
            set {
                SetProperty(ref _resource, value);
                // CanExecuteSave raises no change notice of its own, so the setter refreshes Save
                // here. The null check covers edits made before the view first reads SaveCommand.
                _saveCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// For example, "example.com" fails the IP test, but if it passes the allow-list URL test,
        /// Save is enabled and the text is later stored as a domain exclusion.
        /// </summary>
        public bool CanExecuteSave => IsIpAddress || Resource.IsValidAllowListURL();

        private bool IsIpAddress => Resource.IsValidIp(false);

        private void ExecuteCancelCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void ExecuteBackCommand(string automationId)
        {
            // Returns to the type choice in the same modal region without saving.
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "AllowList_SelectTypeView");
        }

        /// <summary>
        /// This only clears the field; the stored exclusion is untouched until Save.
        /// </summary>
        private void ExecuteDeleteCommand(string automationId)
        {
            Resource = "";
        }

        private void ExecuteSaveCommand(string automationId)
        {
            // The same IP test as CanExecuteSave picks the type, so text accepted only by the URL
            // test is stored as a domain.
            var type = IsIpAddress ? _MwacExclusionType.MalwareWebAnticamping_IPAddress : _MwacExclusionType.MWAC_EXCLUSION_DOMAIN;
            if (IsEditing)
            {
                // The entry is updated through the key it holds for the MWAC controller, with both
                // the new type and the new text.
                _mwacService.UpdateExclusion(_editingItem.ControllerTypes[ProtectionControllerType.MWAC], type, Resource);
            }
            else
            {
                _eventAggregator.GetEvent<ScrollToLatestAllowListItemEvent>().Publish();
                _mwacService.AddExclusion(type, Resource);
                // Only additions are reported to analytics; edits send no event.
                _amplitudeService.AddEvent("Update AllowList", new AmplitudeEventProperties()
                {
                    Action = "add",
                    Content = "URL"
                });
            }

            // Both paths close the modal after writing.
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }
    }
}
