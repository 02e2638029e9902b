/*
 * Drives a Prism view that shows the results of an identity breach scan for one email. On
 * navigation it copies the counts from the omniscan service's light scan result, fills the warning
 * bubble and logs an analytics event. If the full scan has already finished, it also loads the
 * breach list from the identity cache. Expanding details either shows those cached results at once
 * or requests an email verification code and opens a verify-email modal through the event
 * aggregator. While the view is active, the full scan's start and completion events toggle the
 * loading state and load the breaches. Skipping asks for confirmation before closing the flow as
 * skipped.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using PelvaZo.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Models.Identity;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

/// <summary>
/// Holds per-visit state only: because KeepAlive is false, Prism drops the view when navigating
/// away, so each visit builds a new instance that subscribes to the scan events afresh.
/// </summary>
public class OmniscanIdentityScanResultsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
{
    private readonly IEventAggregator _eventAggregator;
    private readonly IIdentityApi _identityApi;
    private readonly IIdentityCacheService _identityCacheService;
    private readonly IDialogService _dialogService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly IOmniscanService _omniscanService;
    private DelegateCommand<string>? _skipCommand;
    private DelegateCommand<string>? _nextCommand;
    private DelegateCommand<string>? _moreDetailsCommand;
    private DelegateCommand<string>? _lessDetailsCommand;
    private DelegateCommand<DataBreachViewModel>? _showDetailsCommand;
    private bool _isDetailsExpanded;
    private bool _isLoadingAnimation;
    private string? _email;
    private int _breachesCount;
    private int _ssnCount;
    private int _passwordsCount;
    private int _personalIdentifiersCount;
    private int _accountsCount;
    private StatusColor _bubbleStatusColor;
    private string? _bubbleTitle;
    private string? _bubbleDescription;

    /// <summary>
    /// Captured at construction, so it is the context of whichever thread creates the view model;
    /// the scan event handlers rely on it being non-null to marshal property changes back onto that
    /// thread.
    /// </summary>
    private readonly SynchronizationContext? _mainThreadContext = SynchronizationContext.Current;

    private ObservableCollection<DataBreachViewModel> _breaches = new();
    /// <summary>
    /// Prefix shared by automation IDs and navigation sources, e.g. a button with automationId
    /// "buttonSkip" yields "flowOmniscan.pageDfpScanResults.buttonSkip".
    /// </summary>
    private readonly string _rootTelemetry = "pageDfpScanResults";

    public OmniscanIdentityScanResultsViewModel(IEventAggregator eventAggregator,
        IIdentityApi identityApi,
        IIdentityCacheService identityCacheService,
        IDialogService dialogService,
        IAmplitudeService amplitudeService,
        IScannerNavigator scannerNavigator,
        IOmniscanService omniscanService)
    {
        _eventAggregator = eventAggregator;
        _identityApi = identityApi;
        _identityCacheService = identityCacheService;
        _dialogService = dialogService;
        _amplitudeService = amplitudeService;
        _omniscanService = omniscanService;
    }

    public DelegateCommand<string> SkipCommand
    {
        get { return _skipCommand ??= new DelegateCommand<string>(OnSkipCommand); }
    }

    public DelegateCommand<string> NextCommand
    {
        get { return _nextCommand ??= new DelegateCommand<string>(OnNextCommand); }
    }

    public DelegateCommand<string> MoreDetailsCommand
    {
        // DelegateCommand takes a synchronous action, so the async handler is wrapped in an async
        // lambda and the command returns before the verification request completes.
        get { return _moreDetailsCommand ??= new DelegateCommand<string>(async (automationId) => await OnMoreDetailsCommand(automationId)); }
    }

    public DelegateCommand<string> LessDetailsCommand
    {
        get { return _lessDetailsCommand ??= new DelegateCommand<string>(OnLessDetailsCommand); }
    }

    public DelegateCommand<DataBreachViewModel> ShowDetailsCommand
    {
        get { return _showDetailsCommand ??= new DelegateCommand<DataBreachViewModel>(OnShowDetailsCommand); }
    }

    public bool KeepAlive => false;

    public string? Email
    {
        get { return _email; }
        set { SetProperty(ref _email, value); }
    }

    /// <summary>
    /// Computed on every read with no backing field; its change notification comes from the
    /// BreachesCount setter.
    /// </summary>
    public string BreachesStatusText
    {
        get { return GetBreachesStatusText(); }
    }

    public bool IsLoadingAnimation
    {
        get { return _isLoadingAnimation; }
        set { SetProperty(ref _isLoadingAnimation, value); }
    }

    public bool IsDetailsExpanded
    {
        get { return _isDetailsExpanded; }
        set { SetProperty(ref _isDetailsExpanded, value); }
    }

    public ObservableCollection<DataBreachViewModel> Breaches
    {
        get { return _breaches; }
        set { SetProperty(ref _breaches, value); }
    }

    public int BreachesCount
    {
        get { return _breachesCount; }
        set
        {
            SetProperty(ref _breachesCount, value);
            // Raised even when SetProperty found the value unchanged, so the status text is
            // re-read on every assignment.
            RaisePropertyChanged(nameof(BreachesStatusText));
        }
    }

    public int SsnCount
    {
        get { return _ssnCount; }
        set { SetProperty(ref _ssnCount, value); }
    }

    public int PasswordsCount
    {
        get { return _passwordsCount; }
        set { SetProperty(ref _passwordsCount, value); }
    }

    public int PersonalIdentifiersCount
    {
        get { return _personalIdentifiersCount; }
        set { SetProperty(ref _personalIdentifiersCount, value); }
    }

    public int AccountsCount
    {
        get { return _accountsCount; }
        set { SetProperty(ref _accountsCount, value); }
    }

    public StatusColor BubbleStatusColor
    {
        get { return _bubbleStatusColor; }
        set { SetProperty(ref _bubbleStatusColor, value); }
    }

    public string? BubbleTitle
    {
        get { return _bubbleTitle; }
        set { SetProperty(ref _bubbleTitle, value); }
    }

    public string? BubbleDescription
    {
        get { return _bubbleDescription; }
        set { SetProperty(ref _bubbleDescription, value); }
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Light results are loaded before the analytics event, so BreachesFound carries the count
        // for this email rather than the default zero.
        Email = _omniscanService.DFPEmail;
        LoadDFPLightScanResults();
        UpdateBubbleProperties();
        _amplitudeService.AddEvent("Show OmniscanResults", new AmplitudeEventProperties
        {
            Content = "dfpScanResults",
            BreachesFound = BreachesCount
        });

        // The completion handler is only subscribed below, so a full scan that finished before
        // arrival is loaded here directly.
        if (_omniscanService.IsFullDFPScanComplete)
        {
            LoadBreaches();
        }

        // Matched by the removals in OnNavigatedFrom; while subscribed, the service's event holds
        // a reference to this instance and keeps updating it.
        _omniscanService.FullDFPScanStarted += OnDFPScanStarted;
        _omniscanService.FullDFPScanCompleted += OnDFPScanCompleted;
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        // Returning true lets Prism reuse the existing instance for repeated navigation to this
        // view.
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _omniscanService.FullDFPScanStarted -= OnDFPScanStarted;
        _omniscanService.FullDFPScanCompleted -= OnDFPScanCompleted;
    }

    private void LoadDFPLightScanResults()
    {
        var result = _omniscanService.LightDFPScanResults;
        BreachesCount = result.NumBreaches;
        // The service reports SSN exposure as a flag, shown here as a count of 0 or 1.
        SsnCount = result.SsnExposed ? 1 : 0;
        PasswordsCount = result.NumPasswords;
        PersonalIdentifiersCount = result.NumPiis;
        AccountsCount = result.NumAccounts;
    }

    private void OnSkipCommand(string automationId)
    {
        // The buttons are mapped so that the primary "Continue" returns No and the secondary "Skip
        // anyway" returns Yes; only Yes leaves the flow.
        var dialogParameters = new DialogParameters
        {
            { "title", TranslationService.GetValue("BeforeYouSkip") },
            { "header", TranslationService.GetValue("BeforeYouSkip") },
            { "body", TranslationService.GetValue("SkipOmniscanDescription") },
            { "buttonTextPrimary", TranslationService.GetValue("Continue") },
            { "buttonTextSecondary", TranslationService.GetValue("SkipAnyway") },
            { "buttonResultPrimary", ButtonResult.No },
            { "buttonResultSecondary", ButtonResult.Yes },
            { "height", 248 },
            { "width", 540 },
            { "rootTelemetry", "dialogSkipOmniscan" },
            { "automationID", $"{_rootTelemetry}.dialogSkip" }
        };

        // Any result other than Yes, including closing the dialog, keeps the user on this page.
        _dialogService.ShowDialog("SimpleDialog", dialogParameters, r =>
        {
            if (r.Result == ButtonResult.Yes)
            {
                var navigationSource = $"flowOmniscan.{_rootTelemetry}.{automationId}";
                _omniscanService.CloseOmniscan(navigationSource, OmniscanStatus.Skipped);
            }
        });
    }

    private async Task OnMoreDetailsCommand(string automationId)
    {
        // With full results already cached there is no need to verify the email again, so details
        // expand immediately without a network call.
        if (_omniscanService.IsFullDFPScanComplete)
        {
            IsDetailsExpanded = true;
            _amplitudeService.AddEvent("Show OmniscanResults", new AmplitudeEventProperties
            {
                Content = "dfpScanResultsExpanded",
                BreachesFound = BreachesCount
            });
            return;
        }
        
        // The loading flag covers only the verification request and is cleared before the result
        // is inspected, so it is off on both the success and the failure path.
        IsLoadingAnimation = true;
        var navigationSource = $"flowOmniscan.{_rootTelemetry}.{automationId}";
        var request = new Services.Dto.Identity.IdentityTriggerEmailVerificationCode { Data = Email };
        var response = await _identityApi.PostTriggerEmailVerificationCode(request);
        IsLoadingAnimation = false;

        // On success, the nonce from the response travels with the email to the verify-email
        // modal; the code assumes Response is non-null whenever Success is true.
        if (response.Success)
        {
            _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.OmniscanDfpVerifyEmail, new NavigationParameters
            {
                { "email", Email },
                { "nonce", response.Response!.Nonce },
                { "navigationSource", navigationSource }
            });
        }
        else
        {
            ShowErrorDialog();
        }
    }

    private void OnShowDetailsCommand(DataBreachViewModel dataBreach)
    {
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>()
            .Publish(SecondaryModalType.OmniscanInfoModal, new NavigationParameters
            {
                { "dataBreach", dataBreach },
                { "navigationSource", $"flowOmniscan.{_rootTelemetry}.buttonShowDetails" }
            });
    }

    /// <summary>
    /// Send runs the update synchronously on the captured context, blocking the thread that raised
    /// the event until the flag is set.
    /// </summary>
    private void OnDFPScanStarted()
    {
        _mainThreadContext!.Send(_ => { IsLoadingAnimation = true; }, null);
    }

    private void OnDFPScanCompleted(bool success)
    {
        // On success the breaches are loaded before details expand, so the expanded list is
        // already filled; on failure details stay as they were and an error dialog appears.
        _mainThreadContext!.Send(_ =>
        {
            IsLoadingAnimation = false;
            if (success)
            {
                LoadBreaches();
                IsDetailsExpanded = true;
                _amplitudeService.AddEvent("Show OmniscanResults", new AmplitudeEventProperties
                {
                    Content = "dfpScanResultsExpanded",
                    BreachesFound = BreachesCount
                });
            }
            else
            {
                ShowErrorDialog();
            }
        },
        null);
    }

    private void LoadBreaches()
    {
        // A missing cache result or a null breach list both yield an empty collection; a new
        // collection is always assigned, so the setter notifies the view.
        var dataBreaches = _identityCacheService.IdentityScanResults?.DataBreaches;
        Breaches = dataBreaches == null
            ? new ObservableCollection<DataBreachViewModel>()
            : new ObservableCollection<DataBreachViewModel>(dataBreaches);
    }

    private void OnLessDetailsCommand(string automationId)
    {
        // Only hides the details; Breaches stays loaded, so expanding again after a full scan
        // shows it without refetching.
        IsDetailsExpanded = false;
    }

    private void OnNextCommand(string automationId)
    {
        _omniscanService.NavigateNext(null);
    }

    private string GetBreachesStatusText()
    {
        // Exactly 1 uses the singular text; every other count, including 0, fills the plural
        // template, e.g. 1234 formats as "1,234" under an en-US UI culture.
        return BreachesCount == 1
            ? TranslationService.GetValue("1DataBreachFound")
            : string.Format(TranslationService.GetValue("XDataBreachesFound"), BreachesCount.ToString("N0", CultureInfo.CurrentUICulture));
    }

    private void UpdateBubbleProperties()
    {
        // The bubble is set to fixed error-styled text regardless of the counts, including when no
        // breaches were found.
        BubbleStatusColor = StatusColor.Error;
        BubbleTitle = TranslationService.GetValue("WhyThisMatters");
        BubbleDescription = TranslationService.GetValue("TheseBreachesExposeYourPersonalData");
    }

    private void ShowErrorDialog()
    {
        var dialogParameters = new DialogParameters
        {
            { "title", TranslationService.GetValue("SomethingWentWrong") },
            { "header", TranslationService.GetValue("SomethingWentWrong") },
            { "body", TranslationService.GetValue("OmniscanFullDFPScanErrorDescription") },
            { "buttonTextPrimary", TranslationService.GetValue("GotIt") },
            { "buttonResultPrimary", ButtonResult.OK },
            { "showSecondaryButton", false },
            { "isError", true },
            { "height", 340 },
            { "width", 480 },
            { "automationID", "dialogFullDFPScanFailed" }
        };

        // The empty callback means the dialog's result is ignored; the page state stays unchanged
        // after it closes.
        _dialogService.ShowDialog("SimpleDialog", dialogParameters, r => { });
    }
}
