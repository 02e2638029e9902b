/*
 * Drives the System Tweaks page. On each navigation it rebuilds one ScriptCategoryViewModel per
 * script category except None, selects the first one, and sends a page-view telemetry event. It
 * then copies an earlier acceptance or banner dismissal of the general Tools warning into the
 * System Tweaks flags of the ToolsSettings model kept through _cymeTro. Next it shows the
 * experimental-features warning unless that warning was already accepted, and finally decides
 * whether the warning banner is visible. Accepting the warning stores the acceptance and leads
 * into a restore point prompt, while declining publishes a navigation request back to the main
 * Tools page.
 */
using PelvaZo.Core;
using PelvaZo.Enums;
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
using System.Collections.ObjectModel;
using System.Linq;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class SystemTweaksViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// Each command is created on first access through the ??= getters below and then reused,
        /// so bindings always receive the same instance.
        /// </summary>
        private DelegateCommand<object> _categoryButtonCommand;
        private DelegateCommand<string> _closeBannerCommand;
        private DelegateCommand<string> _goToPrivacyControlsCommand;

        private bool _showWarningBanner;

        private readonly IWindowsScriptService _windowsScriptService;
        private readonly IRegistryService _registryService;
        private readonly IDialogService _dialogService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IEventAggregator _eventAggregator;
        private readonly ICymeTro _cymeTro;

        // Windows Script Tools warnings
        private string _warningDialogRootTelemetry = "dialogSystemTweaksWarning";
        
        public SystemTweaksViewModel(IWindowsScriptService windowsScriptService,
                                     IRegistryService registryService,
                                     IDialogService dialogService,
                                     IAmplitudeService amplitudeService,
                                     IEventAggregator eventAggregator,
                                     ICymeTro cymeTro)
        {
            _windowsScriptService = windowsScriptService;
            _registryService = registryService;
            _dialogService = dialogService;
            _amplitudeService = amplitudeService;
            _eventAggregator = eventAggregator;
            _cymeTro = cymeTro;
        }

        public DelegateCommand<object> CategoryButtonCommand => _categoryButtonCommand ??= new DelegateCommand<object>(OnCategoryButtonCommand);

        /// <summary>
        /// Call back for "Go to Privacy Controls" button next to warning banner on System Tweaks page.
        /// On button click page navigates to the Privacy controls page.
        /// </summary>
        public DelegateCommand<string> GoToPrivacyControlsCommand => _goToPrivacyControlsCommand ??= new DelegateCommand<string>(OnGoToPrivacyControlsCommand);

        public DelegateCommand<string> CloseBannerCommand => _closeBannerCommand ??= new DelegateCommand<string>(OnCloseBannerCommand);

        /// <summary>
        /// With KeepAlive false the page is removed from its region on leaving, so a new visit
        /// starts from a fresh category list and selection. OnNavigatedFrom therefore has nothing
        /// to reset.
        /// </summary>
        public bool KeepAlive => false;

        private ObservableCollection<ScriptCategoryViewModel> _categoryCollection;
        public ObservableCollection<ScriptCategoryViewModel> CategoryCollection
        {
            get => _categoryCollection;
            set => SetProperty(ref _categoryCollection, value);
        }

        /// <summary>
        /// SelectedCategory and CurrentCategory are set together: the enum value, and the category
        /// view model whose Category equals it.
        /// </summary>
        private WindowsScriptCategory _selectedCategory;
        public WindowsScriptCategory SelectedCategory
        {
            get => _selectedCategory;
            set => SetProperty(ref _selectedCategory, value);
        }

        /// <summary>
        /// True only after the warning has been accepted and while the banner has not been
        /// dismissed; see the end of OnNavigatedTo.
        /// </summary>
        public bool ShowWarningBanner
        {
            get => _showWarningBanner;
            set => SetProperty(ref _showWarningBanner, value);
        }

        private ScriptCategoryViewModel _currentCategory;
        public ScriptCategoryViewModel CurrentCategory
        {
            get => _currentCategory;
            set => SetProperty(ref _currentCategory, value);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            InitializeScriptCollections();

            _amplitudeService.AddEvent("Show SystemTweaks");

            // Update tools warning settings if old Windows Tools warning was accepted/dismissed
            var toolsSettings = _cymeTro.GetModel<ToolsSettings>();

            // Migration from the shared Tools warning: a user who accepted that warning is not
            // asked again, because this flag is written before
            // ShowExperimentalFeaturesWarningDialog checks it.
            if (toolsSettings.ToolsWarningAccepted && !toolsSettings.SystemTweaksWarningAccepted)
            {
                _cymeTro.AddOrUpdate<ToolsSettings>(x => x.SystemTweaksWarningAccepted = true);
            }

            // The same migration for the banner: a dismissed Tools banner keeps the System Tweaks
            // banner hidden.
            if (toolsSettings.ToolsWarningBannerDismissed && !toolsSettings.SystemWarningBannerDismissed)
            {
                _cymeTro.AddOrUpdate<ToolsSettings>(x => x.SystemWarningBannerDismissed = true);
            }

            ShowExperimentalFeaturesWarningDialog();
            // Settings are read again because the dialog callback may have set
            // SystemTweaksWarningAccepted, and the value read before the dialog may not reflect
            // that change.
            toolsSettings = _cymeTro.GetModel<ToolsSettings>();
            // Example: accepted true with dismissed false shows the banner. Accepted false, as
            // after choosing Back, hides it.
            ShowWarningBanner = toolsSettings.SystemTweaksWarningAccepted && !toolsSettings.SystemWarningBannerDismissed;
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void InitializeScriptCollections()
        {
            CategoryCollection = new ObservableCollection<ScriptCategoryViewModel>();

            foreach (var category in _windowsScriptService.GetScriptCategories())
            {
                // Skip if category None
                if (category == WindowsScriptCategory.None)
                    continue;

                // Each category's scripts are fetched once here and handed to its
                // ScriptCategoryViewModel, together with the shared script, registry, dialog and
                // telemetry services.
                var scripts = _windowsScriptService.GetScriptsForCategory(category);
                CategoryCollection.Add(new ScriptCategoryViewModel(category,
                                                                   scripts,
                                                                   _windowsScriptService, 
                                                                   _registryService, 
                                                                   _dialogService,
                                                                   _amplitudeService));
            }

            // Runs after the loop, so the first category added becomes the initial selection, in
            // the order GetScriptCategories returned them.
            SelectFirstCategory();
        }

        private void OnCategoryButtonCommand(object category)
        {
            // The command parameter is cast directly to WindowsScriptCategory, so a parameter of
            // any other type throws InvalidCastException.
            SelectedCategory = (WindowsScriptCategory)category;
            // First throws InvalidOperationException when no loaded category matches, for example
            // for None, which is never added.
            CurrentCategory = CategoryCollection?.First(x => x.Category == SelectedCategory);
        }

        private void OnCloseBannerCommand(string automationId)
        {
            ShowWarningBanner = false;
            // Persisting the dismissal makes the ShowWarningBanner check in OnNavigatedTo evaluate
            // to false on later visits.
            _cymeTro.AddOrUpdate<ToolsSettings>(x => x.SystemWarningBannerDismissed = true);
        }

        private void OnGoToPrivacyControlsCommand(string automationId)
        {
            // This view model does not navigate by itself. It publishes a request for the Privacy
            // Controls page with the WindowsPrivacySettings tab.
            _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.PrivacyControls(PrivacyControlsTab.WindowsPrivacySettings, null));
        }

        private void SelectFirstCategory()
        {
            // First() throws InvalidOperationException when GetScriptCategories returned nothing
            // but None, leaving the collection empty.
            SelectedCategory = CategoryCollection.First().Category;
            CurrentCategory = CategoryCollection?.First(x => x.Category == SelectedCategory);
        }

        private void ShowExperimentalFeaturesWarningDialog()
        {
            // Once accepted, the dialog is skipped on every later visit, whether the acceptance
            // came from this dialog or from the migrated Tools warning.
            if (_cymeTro.GetModel<ToolsSettings>().SystemTweaksWarningAccepted)
            {
                return;
            }

            // Source names the Tools page card that leads here. The same root name is used as
            // Content in the show event and in both close events.
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties()
            {
                Content = _warningDialogRootTelemetry,
                Source = "pageTools.cardSystemTweaks"
            });
            // The primary button is mapped to ButtonResult.Yes and the secondary to No, which is
            // what the callback below branches on. automationID reuses the telemetry name.
            var info = new DialogParameters
            {
                { "title", TranslationService.GetValue("ExperimentalSystemTweaksWarningTitle") },
                { "header", TranslationService.GetValue("ExperimentalSystemTweaksWarningTitle") },
                { "body", TranslationService.GetValue("ExperimentalSystemTweaksWarningDescription") },
                { "buttonTextPrimary", TranslationService.GetValue("Continue") },
                { "buttonTextSecondary", TranslationService.GetValue("Back") },
                { "buttonResultPrimary", ButtonResult.Yes },
                { "buttonResultSecondary", ButtonResult.No },
                { "width", 580 },
                { "automationID" , _warningDialogRootTelemetry }
            };

            // Prism's ShowDialog is modal, so this callback has already run when the call returns
            // and OnNavigatedTo re-reads the settings.
            _dialogService.ShowDialog(nameof(Draberia.UI.Controls.Dialogs.SimpleDialog), info, r => {
                if (r.Result == ButtonResult.Yes)
                {
                    _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties()
                    {
                        Content = _warningDialogRootTelemetry,
                        Source = "buttonContinue"
                    });
                    _cymeTro.AddOrUpdate<ToolsSettings>(x => x.SystemTweaksWarningAccepted = true);

                    // The restore point prompt follows only an acceptance; declining skips it.
                    ShowRestorePointDialog();
                }
                else
                {
                    // No is reported as buttonBack, and any other result, such as closing the
                    // window, as buttonClose.
                    _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties()
                    {
                        Content = _warningDialogRootTelemetry,
                        Source = r.Result == ButtonResult.No ? "buttonBack" : "buttonClose"
                    });
                    // Declining leaves the page by requesting the main Tools page, so the tweaks
                    // stay out of reach until the warning is accepted.
                    _eventAggregator.GetEvent<MainContentRegionNavigationRequested>().Publish(IMainContentRegionNavigationParams.Tools(ToolsPage.Main, null));
                }
            });
        }

        private void ShowRestorePointDialog()
        {
            string restorePointTelemetry = "dialogCreateRestorePoint";
            // Source joins the warning dialog name with its Continue button, recording that this
            // prompt followed an acceptance.
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties()
            {
                Content = restorePointTelemetry,
                Source = $"{_warningDialogRootTelemetry}.buttonContinue"
            });
            var info = new DialogParameters
            {
                { "title", TranslationService.GetValue("CreateSystemRestorePoint") },
                { "header", TranslationService.GetValue("CreateSystemRestorePoint") },
                { "body", TranslationService.GetValue("DoYouWishToCreateSystemRestorePoint") },
                { "secondaryBody", TranslationService.GetValue("WeStronglyRecommendYouDoThisBeforeMakingChanges") },
                { "buttonTextPrimary", TranslationService.GetValue("Yes") },
                { "buttonTextSecondary", TranslationService.GetValue("No") },
                { "buttonResultPrimary", ButtonResult.Yes },
                { "buttonResultSecondary", ButtonResult.No },
                { "width", 580 },
                { "automationID", restorePointTelemetry }
            };

            // Only Yes creates a restore point. No, or closing the window, just records the choice
            // and leaves the tweaks page open.
            _dialogService.ShowDialog(nameof(Draberia.UI.Controls.Dialogs.SimpleDialog), info, r => {
                if (r.Result == ButtonResult.Yes)
                {
                    _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties()
                    {
                        Content = restorePointTelemetry,
                        Source = "buttonYes"
                    });
                    _amplitudeService.AddEvent("Create RestorePoint");
                    // Called after both telemetry events, from inside the dialog callback.
                    _windowsScriptService.CreateRestorePoint();
                }
                else
                {
                    _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties()
                    {
                        Content = restorePointTelemetry,
                        Source = r.Result == ButtonResult.No ? "buttonNo" : "buttonClose"
                    });
                }
            });
        }
    }
}
