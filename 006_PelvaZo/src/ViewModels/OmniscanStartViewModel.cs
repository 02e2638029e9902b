/*
 * Backs the omniscan start page, where the user may enter an email before starting the scan. The
 * email is validated through the IDataErrorInfo indexer, which also refreshes whether the start
 * command is enabled. Starting caches and sends a valid email, then hands the email to the
 * omniscan service. Each navigation rebuilds the list of steps shown on the page, and the page
 * also offers a skip dialog and a privacy policy link.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using PelvaZo.Core;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Enums;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Threading.Tasks;

namespace PelvaZo.ViewModels;

public class OmniscanStartViewModel : BindableBase, IDataErrorInfo, INavigationAware, IRegionMemberLifetime
{
    private readonly IOmniscanService? _omniscanService;
    private readonly IEmailCollectorService _emailCollectorService;
    private readonly IEmailAddressCacheService _emailAddressCacheService;
    private readonly IOSFacilities? _osFacilities;
    private readonly ILicenseService? _licenseService;
    private readonly IDialogService _dialogService;
    private DelegateCommand<string>? _startScanCommand;
    private DelegateCommand<string>? _skipCommand;
    private DelegateCommand<string>? _viewPrivacyPolicyCommand;
    /// <summary>
    /// Taken from the "navigationSource" navigation parameter and used as the first segment of the
    /// automation ID passed to StartOmniscan.
    /// </summary>
    private string? _navigationSource;
    private string? _email;
    private readonly string _rootTelemetry = "pageOmniscanStart";

    public OmniscanStartViewModel(
        IRegionManager regionManager,
        IOmniscanService? omniscanService,
        IEmailCollectorService emailCollectorService,
        IEmailAddressCacheService emailAddressCacheService,
        IOSFacilities osFacilities,
        ILicenseService licenseService,
        IDialogService dialogService)
    {
        _omniscanService = omniscanService;
        _emailCollectorService = emailCollectorService;
        _emailAddressCacheService = emailAddressCacheService;
        _osFacilities = osFacilities;
        _licenseService = licenseService;
        _dialogService = dialogService;
    }

    /// <summary>
    /// Enabled when the email is empty or valid, so the scan can start without an email, but not
    /// with an invalid one.
    /// </summary>
    public DelegateCommand<string>? StartScanCommand => _startScanCommand ??= new DelegateCommand<string>(
        async (automationId) => await OnStartScanCommand(automationId),
        _ => string.IsNullOrEmpty(Email) || IsValidEmail);

    public DelegateCommand<string> SkipCommand => _skipCommand ??= new DelegateCommand<string>(OnSkipCommand);

    public DelegateCommand<string> ViewPrivacyPolicyCommand => _viewPrivacyPolicyCommand ??= new DelegateCommand<string>(OnViewPrivacyPolicyCommand);

    public bool KeepAlive => false;

    public string? Email
    {
        get => _email;
        set => SetProperty(ref _email, value);
    }

    private ObservableCollection<DisplayItemOmniscanStep> _steps = new();
    public ObservableCollection<DisplayItemOmniscanStep> Steps
    {
        get => _steps;
        set => SetProperty(ref _steps, value);
    }

    public bool IsValidEmail => StringExtensions.IsValidEmail(Email);

    /// <summary>
    /// Answers binding validation for Email and uses each query to refresh StartScanCommand's
    /// enabled state. An empty email gives no error; a non-empty invalid email gives the localized
    /// "InvalidEmail" message.
    /// </summary>
    public string? this[string propertyName]
    {
        get
        {
            if (propertyName == nameof(Email))
            {
                StartScanCommand?.RaiseCanExecuteChanged();

                if (!string.IsNullOrEmpty(Email) && !IsValidEmail)
                    return TranslationService.GetValue("InvalidEmail");
            }

            return null;
        }
    }

    /// <summary>
    /// No object-level error is ever reported; only the Email field is validated.
    /// </summary>
    public string? Error => null;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // The null-conditional reads leave the source null when no context or parameter exists.
        // The automation ID then begins with a dot, as in ".pageOmniscanStart." followed by the
        // command's ID.
        _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");
        // The steps are rebuilt on every visit, so their texts come from the current translations.
        Steps = GetDefaultSteps();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) { }

    private async Task OnStartScanCommand(string? automationId)
    {
        // The email is cached and sent only when valid. StartOmniscan still receives Email exactly
        // as entered. The send is awaited, so the omniscan starts only after it returns.
        if (IsValidEmail)
        {
            // A free license state selects the Free collection path; every other premium license
            // state selects Premium.
            var type = _licenseService!.LicenseStatePremium == Draberia.Protection.Interop._LicenseStateEnum.LS_FREE ?
                EmailCollectionPath.Free : EmailCollectionPath.Premium;

            _emailAddressCacheService.CacheEmailAddress(Email);
            await _emailCollectorService.SendCollectedEmailAsync(Email, type, "flowOmniscan." + _rootTelemetry);
        }

        string automationID = $"{_navigationSource}.{_rootTelemetry}.{automationId}";
        _omniscanService!.StartOmniscan(Email, automationID);
    }

    /// <summary>
    /// Confirms before skipping. Only the secondary button's Yes result closes the omniscan as
    /// Skipped; Continue or any other result leaves the page as it is.
    /// </summary>
    private void OnSkipCommand(string? automationId)
    {
        DialogParameters parameters = new()
        {
            { "title", TranslationService.GetValue("BeforeYouSkip") },
            { "header", TranslationService.GetValue("BeforeYouSkip") },
            { "body", TranslationService.GetValue("SkipOmniscanDescription") },
            { "buttonTextPrimary", TranslationService.GetValue("Continue") },
            { "buttonTextSecondary", TranslationService.GetValue("SkipAnyway") },
            { "buttonResultPrimary", ButtonResult.OK },
            { "buttonResultSecondary", ButtonResult.Yes },
            { "height", 248 },
            { "width", 540 },
            { "rootTelemetry", "dialogSkipOmniscan" },
            { "automationID", $"{_rootTelemetry}.dialogSkip"},
        };

        _dialogService.ShowDialog("SimpleDialog", parameters, (r) =>
        {
            if (r.Result == ButtonResult.Yes)
            {
                _omniscanService!.CloseOmniscan($"flowOmniscan.{_rootTelemetry}.{automationId}", OmniscanStatus.Skipped);
            }
        });
    }

    /// <summary>
    /// Opens the fixed privacy policy address through the OS facilities service; the automation ID
    /// argument is not used.
    /// </summary>
    private void OnViewPrivacyPolicyCommand(string? automationID)
    {
        var url = new Uri("https://links.example/support/privacy_policy");
        _osFacilities!.OpenUrl(url);
    }

    /// <summary>
    /// Three steps in display order. Each step's text comes from the translation service, and only
    /// the last has HasArrow set to false.
    /// </summary>
    private ObservableCollection<DisplayItemOmniscanStep> GetDefaultSteps()
    {
        return new ObservableCollection<DisplayItemOmniscanStep>
        {
            new()
            {
                Description = TranslationService.GetValue("OmniscanStartStep1Description"),
                DescriptionAutomationId = "labelFindAndRemoveAnythingHarmful",
                IconKey = "IconGeometryTarget",
                IconAutomationId = "iconTarget",
                HasArrow = true
            },
            new()
            {
                Description = TranslationService.GetValue("OmniscanStartStep2Description"),
                DescriptionAutomationId = "labelSeeWhereYourOnlineDataIsExposed",
                IconKey = "IconGeometryFootprint",
                IconAutomationId = "iconFootprint",
                HasArrow = true
            },
            new()
            {
                Description = TranslationService.GetValue("OmniscanStartStep3Description"),
                DescriptionAutomationId = "labelGetSimpleStepsToBoostYourSecurity",
                IconKey = "IconGeometryShield",
                IconAutomationId = "iconShield",
                HasArrow = false
            }
        };
    }
}
