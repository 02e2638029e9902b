/*
 * Backs the dialog where the user picks which kind of allow-list entry to add. The file-or-folder
 * choice always navigates the secondary modal region to its add view. The application, website and
 * previously-detected-exploit choices do so only when the license service reports premium
 * features, and otherwise open the upgrade-to-premium cart. Cancel closes the modal by publishing
 * CloseSecondaryModalEvent. The navigation hooks do nothing, so the dialog reads no parameters,
 * and the string each button passes is used only to build the upgrade telemetry source.
 */
using System.Linq;
using DryIoc;
using PelvaZo.Core.Events;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    public class AllowList_SelectTypeViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly ILicenseService _licenseService;
        private readonly ICustomizationService _customizationService;
        private readonly ILaunchCartService _launchCartService;
        private DelegateCommand<string> _cancelCommand;
        private DelegateCommand<string> _addFileOrFolderCommand;
        private DelegateCommand<string> _addApplicationCommand;
        private DelegateCommand<string> _addWebsiteCommand;
        private DelegateCommand<string> _addPreviouslyDetectedExploitCommand;
        private DelegateCommand<string> _premiumUpsellCommand;
        /// <summary>
        /// Prefix of the telemetry source handed to the upgrade cart; ExecutePremiumUpsellCommand
        /// appends the caller's automation id after a dot.
        /// </summary>
        private readonly string _rootTelemetry = "dialogAllowListSelectType";

        public AllowList_SelectTypeViewModel(
            IEventAggregator eventAggregator,
            IRegionManager regionManager,
            ILicenseService licenseService,
            ICustomizationService customizationService,
            ILaunchCartService launchCartService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _licenseService = licenseService;
            _customizationService = customizationService;
            _launchCartService = launchCartService;
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Each command is created on the first read of its property, and the same instance is
        /// returned on every later read.
        /// </summary>
        public DelegateCommand<string> CancelCommand => _cancelCommand ??= new DelegateCommand<string>(ExecuteCancelCommand);

        public DelegateCommand<string> AddFileOrFolderCommand => _addFileOrFolderCommand ??= new DelegateCommand<string>(ExecuteAddFileOrFolderCommand);

        public DelegateCommand<string> AddApplicationCommand => _addApplicationCommand ??= new DelegateCommand<string>(ExecuteAddApplicationCommand);

        public DelegateCommand<string> AddWebsiteCommand => _addWebsiteCommand ??= new DelegateCommand<string>(ExecuteAddWebsiteCommand);

        public DelegateCommand<string> AddPreviouslyDetectedExploitCommand => _addPreviouslyDetectedExploitCommand ??= new DelegateCommand<string>(ExecuteAddPreviouslyDetectedExploitCommand);

        public DelegateCommand<string> PremiumUpsellCommand => _premiumUpsellCommand ??= new DelegateCommand<string>(ExecutePremiumUpsellCommand);

        /// <summary>
        /// False tells Prism to drop this view and view model from the region once it is navigated
        /// away from, so each opening of the dialog gets a new instance.
        /// </summary>
        public bool KeepAlive => false;

        /// <summary>
        /// Read from the license service on every access; no PropertyChanged is raised, so the view
        /// is not told if the license changes while the dialog is open.
        /// </summary>
        public bool IsUserLicensed => _licenseService.HasPremiumFeatures;

        /// <summary>
        /// True when the AdminConfig module's customizations include UHF_Admin_Console; it is
        /// recomputed on every read and never announced through PropertyChanged.
        /// </summary>
        public bool IsTeams => _customizationService.GetCustomizations(CustomizableModule.AdminConfig).Contains(CustomizationType.UHF_Admin_Console);

        private void ExecuteCancelCommand(string automationId)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }

        private void ExecuteAddFileOrFolderCommand(string automationId)
        {
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.AllowList_AddFileOrFolderView));
        }

        private void ExecuteAddApplicationCommand(string automationId)
        {
            // The same gate appears in the website and exploit commands: licensed users go to the
            // add view, and everyone else is sent to the upgrade cart with this button's
            // automation id.
            if (IsUserLicensed)
            {
                _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.AllowList_AddApplicationView));
            }
            else
            {
                ExecutePremiumUpsellCommand(automationId);
            }
        }

        private void ExecuteAddWebsiteCommand(string automationId)
        {
            if (IsUserLicensed)
            {
                _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.AllowList_AddWebsiteView));
            }
            else
            {
                ExecutePremiumUpsellCommand(automationId);
            }
        }

        private void ExecuteAddPreviouslyDetectedExploitCommand(string automationId)
        {
            if (IsUserLicensed)
            {
                _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", nameof(Views.AllowList_AddPreviouslyDetectedExploitView));
            }
            else
            {
                ExecutePremiumUpsellCommand(automationId);
            }
        }

        private void ExecutePremiumUpsellCommand(string automationId)
        {
            // Builds the source as prefix, dot, automation id, so an id of btnAddWebsite yields
            // dialogAllowListSelectType.btnAddWebsite; a null id leaves a trailing dot because
            // null interpolates as empty.
            _launchCartService.OpenUpgradeToPremium($"{_rootTelemetry}.{automationId}");
        }
    }
}
