/*
 * Drives a Tools page that lists tool cards and switches between a main list and three sub-pages
 * (system tweaks, startup applications and file shredder), which are shown in
 * "ToolsContentRegion". On arrival it reads an optional navigation source and preferred page from
 * the navigation parameters, builds the cards and moves to the preferred page. Leaving disposes
 * the cards and clears the region. Every Page assignment raises the dependent title properties and
 * publishes ToolsPageChanged for other listeners. The navigation source is passed on only once, to
 * the first sub-navigation or firewall modal opened after arrival.
 */
using System.Collections.ObjectModel;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using static PelvaZo.Enums.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;

namespace PelvaZo.ViewModels;

public class ToolsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    /// <summary>
    /// Set from the incoming navigation parameters and cleared by ConsumeNavigationSource after its
    /// first use.
    /// </summary>
    private string _navigationSource;
    private DelegateCommand<string> _backCommand;
    private DelegateCommand<string> _feedbackCommand;
    /// <summary>
    /// Starts empty so that InitializeTools knows to build the list. It is emptied again on
    /// departure.
    /// </summary>
    private ObservableCollection<IToolItemViewModel> _tools = new();
    private ToolsPage _page;
    private readonly IRegionManager _regionManager;
    private readonly IAmplitudeService _amplitudeService;
    private readonly IEventAggregator _eventAggregator;
    private readonly IDialogService _dialogService;
    private readonly ICymeTro _cymeTro;
    private readonly IOSFacilities _osFacilities;
    private readonly IWindowsScriptService _windowsScriptService;
    private readonly IFileShredderService _fileShredderService;

    public ToolsViewModel(
        IRegionManager regionManager,
        IAmplitudeService amplitudeService,
        IEventAggregator eventAggregator,
        IDialogService dialogService,
        ICymeTro cymeTro,
        IOSFacilities osFacilities,
        IWindowsScriptService windowsScriptService,
        IFileShredderService fileShredderService)
    {
        _regionManager = regionManager;
        _amplitudeService = amplitudeService;
        _eventAggregator = eventAggregator;
        _dialogService = dialogService;
        _cymeTro = cymeTro;
        _windowsScriptService = windowsScriptService;
        _osFacilities = osFacilities;
        _fileShredderService = fileShredderService;
    }

    public DelegateCommand<string> BackCommand =>
        _backCommand ?? (_backCommand = new DelegateCommand<string>(OnBackCommand));

    public DelegateCommand<string> FeedbackCommand =>
        _feedbackCommand ?? (_feedbackCommand = new DelegateCommand<string>(OnFeedbackCommand));

    public bool IsMainPage => Page == ToolsPage.Main;

    /// <summary>
    /// The setter raises PageString and IsMainPage and publishes ToolsPageChanged even when the
    /// value is unchanged, because only SetProperty compares values.
    /// </summary>
    public ToolsPage Page
    {
        get => _page;
        set
        {
            SetProperty(ref _page, value);
            RaisePropertyChanged(nameof(PageString));
            RaisePropertyChanged(nameof(IsMainPage));

            _eventAggregator.GetEvent<ToolsPageChanged>().Publish(value);
        }
    }

    public ObservableCollection<IToolItemViewModel> Tools
    {
        get => _tools;
        set => SetProperty(ref _tools, value);
    }

    /// <summary>
    /// Header title for a sub-page. Main and any other value give an empty string.
    /// </summary>
    public string PageString =>
        Page switch
        {
            ToolsPage.SystemTweaks => TranslationService.GetValue("SystemTweaks"),
            ToolsPage.StartupApplications => TranslationService.GetValue("StartupApplications"),
            ToolsPage.FileShredder => TranslationService.GetValue("FileShredder"),
            _ => string.Empty
        };

    /// <summary>
    /// If parameters are null or "preferredPage" is missing, the null-conditional chain yields null
    /// or false, which is not true, so the page falls back to Main. Tools are built before
    /// navigating so that the list exists when a sub-page opens.
    /// </summary>
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
        ToolsPage preferredPage = default;
        if (navigationContext?.Parameters?.TryGetValue("preferredPage", out preferredPage) != true)
        {
            preferredPage = ToolsPage.Main;
        }

        InitializeTools();
        NavigateToPage(preferredPage);

        _amplitudeService.AddEvent("Show Tools");
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    /// <summary>
    /// Each card is disposed before the list is cleared. The region's active view is removed so the
    /// next visit starts without a leftover sub-page.
    /// </summary>
    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        foreach (var tool in Tools)
        {
            tool.Dispose();
        }
        Tools.Clear();
        _regionManager.RemoveActiveViewByRegionName("ToolsContentRegion");
    }

    /// <summary>
    /// False tells Prism to drop this view from its region when it is deactivated, so later visits
    /// get a new view model.
    /// </summary>
    public bool KeepAlive => false;

    /// <summary>
    /// Returns early when cards already exist, so repeated calls keep a single set of cards.
    /// </summary>
    private void InitializeTools()
    {
        if (Tools.Any())
        {
            return;
        }

        // OrderByDescending on IsEnabled places true before false and keeps the listed order
        // within each group. For example, when IsWindows11OrHigher returns false, System Tweaks
        // moves from second to last, after Firewall, Startup Applications and File Shredder.
        var tools = new List<IToolItemViewModel>
        {
            new ToolItemViewModel
            {
                Name = TranslationService.GetValue("WindowsFirewallControl"),
                Description = TranslationService.GetValue("WindowsFirewallControlDescription"),
                TooltipText = string.Empty,
                ImageKey = "MB5.Image.Tools.Firewall",
                Command = new DelegateCommand<string>(OnFirewallCommand),
                IsEnabled = true,
                ButtonAutomationId = "buttonWindowsFirewallControl",
                TitleAutomationId = "labelWindowsFirewallControlTitle",
                DescriptionAutomationId = "labelWindowsFirewallControlDescription"
            },
            new ToolItemViewModel
            {
                Name = TranslationService.GetValue("SystemTweaks"),
                Description = TranslationService.GetValue("SystemTweaksDescription"),
                TooltipText = TranslationService.GetValue("SystemTweaksTooltip"),
                ImageKey = "MB5.Image.Tools.Wrench",
                DisabledImageKey = "MB5.Image.Tools.Wrench.Disabled",
                Command = new DelegateCommand<string>(OnSystemTweaksCommand),
                //Only works in Windows 11 or higher.
                IsEnabled = _osFacilities.IsWindows11OrHigher(),
                ButtonAutomationId = "buttonSystemTweaks",
                TitleAutomationId = "labelSystemTweaksTitle",
                DescriptionAutomationId = "labelSystemTweaksDescription"
            },
            new ToolItemViewModel
            {
                Name = TranslationService.GetValue("StartupApplications"),
                Description = TranslationService.GetValue("StartupApplicationsDescription"),
                TooltipText = string.Empty,
                ImageKey = "MB5.Image.Tools.Utilization",
                Command = new DelegateCommand<string>(OnStartupApplicationsCommand),
                IsEnabled = true,
                ButtonAutomationId = "buttonStartupApplications",
                TitleAutomationId = "labelStartupApplicationsTitle",
                DescriptionAutomationId = "labelStartupApplicationsDescription"
            },
            new FileShredderToolItemViewModel(_fileShredderService)
            {
                TooltipText = string.Empty,
                Command = new DelegateCommand<string>(OnFileShredderCommand),
                IsEnabled = true,
                ButtonAutomationId = "buttonFileShredder",
                TitleAutomationId = "labelFileShredderTitle",
                DescriptionAutomationId = "labelFileShredderDescription"
            }
        };

        //Order the tools by enabled first.
        Tools = new ObservableCollection<IToolItemViewModel>(tools.OrderByDescending(x => x.IsEnabled));
    }

    /// <summary>
    /// Does nothing when the requested page is already current. A new instance starts at the enum's
    /// default value, so requesting that value sets nothing and publishes no ToolsPageChanged.
    /// Sub-pages go through their command handlers so that the region is navigated as well, while
    /// Main only sets Page.
    /// </summary>
    private void NavigateToPage(ToolsPage page)
    {
        if (Page == page)
        {
            return;
        }

        switch (page)
        {
            case ToolsPage.SystemTweaks:
                OnSystemTweaksCommand(null);
                break;
            case ToolsPage.StartupApplications:
                OnStartupApplicationsCommand(null);
                break;
            case ToolsPage.FileShredder:
                OnFileShredderCommand(null);
                break;
            case ToolsPage.Main:
            default:
                Page = page;
                break;
        }
    }

    private void OnFeedbackCommand(string automationId)
    {
        _osFacilities.OpenUrl(new Uri("https://draberia.com/tools"));
    }

    /// <summary>
    /// Only changes Page. The region's current view is not removed here.
    /// </summary>
    private void OnBackCommand(string automationId)
    {
        Page = ToolsPage.Main;
    }

    private void OnSystemTweaksCommand(string? automationId)
    {
        Page = ToolsPage.SystemTweaks;
        _regionManager.RequestNavigate("ToolsContentRegion", "SystemTweaksView", ConsumeNavigationSource());
    }

    /// <summary>
    /// Unlike the other tools, the firewall tool opens a primary modal instead of a sub-page, so
    /// Page stays unchanged.
    /// </summary>
    private void OnFirewallCommand(string? automationId)
    {
        _eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PrimaryModalType.WindowsFirewallControl, ConsumeNavigationSource());
    }

    /// <summary>
    /// When the saved setting asks not to be reminded, navigation happens at once. Otherwise a
    /// warning dialog is shown first.
    /// </summary>
    private void OnStartupApplicationsCommand(string? automationId)
    {
        if (_cymeTro.GetModel<ToolsSettings>().DontRemindStartupApplicationsDialog)
        {
            NavigateToStartupApplications();
            return;
        }

        DialogParameters dialogParameters = new DialogParameters()
          {
              { "title",  TranslationService.GetValue("StartupApplicationsWarningTitle") },
              { "header", TranslationService.GetValue("StartupApplicationsWarningTitle") },
              { "body", TranslationService.GetValue("StartupApplicationsWarningDescription") },
              { "buttonTextPrimary", TranslationService.GetValue("Continue") },
              { "buttonTextSecondary",  TranslationService.GetValue("Back") },
              { "checkboxText", TranslationService.GetValue("DontRemindMeAgain") },
              { "automationID", "dialogStartupApplicationsWarning" }
          };

        // The callback navigates only on ButtonResult.Yes, but it saves the checkbox whenever it
        // was ticked, whichever button closed the dialog. Going back with the box ticked therefore
        // still suppresses future warnings.
        _dialogService.ShowDialog("SimpleDialogWithCheckbox", dialogParameters,
              r =>
              {
                  if (r.Result == ButtonResult.Yes)
                  {
                      NavigateToStartupApplications();
                  }

                  var updatedChecbboxValue = r.Parameters.GetValue<bool>("checkboxResult");
                  if (updatedChecbboxValue)
                  {
                      _cymeTro.AddOrUpdate<ToolsSettings>(x =>
                      {
                          x.DontRemindStartupApplicationsDialog = true;
                      });
                  }
              });
    }

    /// <summary>
    /// Page is set before the region request so that the header and ToolsPageChanged already
    /// reflect the sub-page being loaded.
    /// </summary>
    private void NavigateToStartupApplications()
    {
        Page = ToolsPage.StartupApplications;
        _regionManager.RequestNavigate("ToolsContentRegion", "StartupAppsView", ConsumeNavigationSource());
    }

    private void OnFileShredderCommand(string? automationId)
    {
        Page = ToolsPage.FileShredder;
        _regionManager.RequestNavigate("ToolsContentRegion", "FileShredderView", ConsumeNavigationSource());
    }

    /// <summary>
    /// One-shot. It returns parameters carrying the source and then clears the field, so a source
    /// of "dashboard" reaches the first navigation and later calls return null. A null, empty or
    /// whitespace source also returns null.
    /// </summary>
    private NavigationParameters? ConsumeNavigationSource()
    {
        if (string.IsNullOrWhiteSpace(_navigationSource))
        {
            return null;
        }

        var parameters = new NavigationParameters
        {
            { "navigationSource", _navigationSource }
        };

        _navigationSource = null;
        return parameters;
    }
}
