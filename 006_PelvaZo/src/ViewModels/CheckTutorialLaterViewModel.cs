/*
 * Backs a tutorial modal page that shows one of two variants, chosen by the "isExperiment"
 * navigation flag; the flag picks the title, description, image and button text. Each navigation
 * to the page reads both flags from its parameters and raises change notifications so bound text
 * and step count refresh. The dashboard and close commands both publish CloseSecondaryModalEvent.
 * The back command navigates only in the experiment variant.
 */
using System.Windows;

using PelvaZo.Events;
using PelvaZo.Services;

using Microsoft.Extensions.Logging;

using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class CheckTutorialLaterViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IRegionManager _regionManager;
    private DelegateCommand<string>? _goToTheDashboardCommand;
    private DelegateCommand<string>? _closeCommand;
    private DelegateCommand<string>? _backCommand;
    private bool _hideVPNStep;
    private bool _isExperiment;

    public CheckTutorialLaterViewModel(IEventAggregator eventAggregator, IRegionManager regionManager)
    {
        _eventAggregator = eventAggregator;
        _regionManager = regionManager;
    }
    /// <summary>
    /// Commands are created lazily on first access and then reused, so bindings always see the same
    /// instance.
    /// </summary>
    public DelegateCommand<string> GoToTheDashboardCommand => _goToTheDashboardCommand ??= new DelegateCommand<string>(OnGoToTheDashboardCommand);
    public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);
    public DelegateCommand<string> BackCommand => _backCommand ??= new DelegateCommand<string>(OnBackCommand);
    /// <summary>
    /// Returning false lets Prism remove this view from its region once it is deactivated.
    /// </summary>
    public bool KeepAlive { get => false; }
    /// <summary>
    /// Setting hideVPNStep drops the count from 5 to 4.
    /// </summary>
    public int StepCount => _hideVPNStep ? 4 : 5;

    public string Description => TranslationService.GetValue(IsExperiment ? "TutorialSkipDescription" : "TakeTourLaterDesc");

    public object ImageSource => Application.Current?.Resources?[IsExperiment ? "MB5.Images.Tutorial.TutorialSkip" : "MB5.Images.Tutorial.TakeTourLater"];

    public string DashboardButtonText => TranslationService.GetValue(IsExperiment ? "GoToDashboard" : "AllSet");

    public string Title => TranslationService.GetValue(IsExperiment ? "TutorialSkipTitle" : "TakeTourLater");

    public bool IsExperiment
    {
        get => _isExperiment;
        set
        {
            // Notifications for the dependent text properties are raised even when the value is
            // unchanged, because SetProperty's result is ignored.
            SetProperty(ref _isExperiment, value);
            RaiseExperimentalPropertiesChanged();
        }
    }

    public void OnNavigatedTo(NavigationContext? navigationContext) => CheckCustomization(navigationContext?.Parameters);

    /// <summary>
    /// Returning true lets an existing instance handle the navigation rather than a new one being
    /// created.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext? navigationContext) => true;
    public void OnNavigatedFrom(NavigationContext? navigationContext) { }

    private void CheckCustomization(NavigationParameters? parameters)
    {
        // With null parameters both flags default to false, giving the non-experiment variant with
        // 5 steps.
        _hideVPNStep = parameters?.GetValue<bool>("hideVPNStep") ?? false;
        IsExperiment = parameters?.GetValue<bool>("isExperiment") ?? false;
        // StepCount has no setter, so its change must be announced here after the flag is stored.
        RaisePropertyChanged(nameof(StepCount));
    }

    private void OnGoToTheDashboardCommand(string automationId) => CloseTutorialAndNavigateToDashboard();

    private void OnCloseCommand(string automationId) => CloseTutorialAndNavigateToDashboard();
    
    private void OnBackCommand(string automationId)
    {
        // Outside the experiment variant the back command does nothing.
        if (IsExperiment)
        {
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "WelcomeTutorialView");
        }
    }

    private void CloseTutorialAndNavigateToDashboard()
    {
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }

    private void RaiseExperimentalPropertiesChanged()
    {
        RaisePropertyChanged(nameof(Description));
        RaisePropertyChanged(nameof(DashboardButtonText));
        RaisePropertyChanged(nameof(ImageSource));
        RaisePropertyChanged(nameof(Title));
    }
}
