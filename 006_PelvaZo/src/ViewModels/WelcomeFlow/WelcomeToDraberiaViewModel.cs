/*
 * View model for the welcome page that offers either the free tier or a premium trial, with
 * optional email entry and an experiment variant. OnNavigatedTo subscribes to trial-availability
 * changes, reads the navigation source and WelcomePage customizations, sets Teams mode and logs a
 * show event. It then calls UpdateTrialBasedProperties, which recomputes IsExperiment and the
 * telemetry root and raises change notifications for the derived texts and lists. Email is
 * validated through IDataErrorInfo. Both action commands cache and send a valid email before
 * closing the flow or moving to sign-in. OnNavigatedFrom removes the subscription and logs a close
 * event.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Models;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;
using Draberia.UI.Controls.Enums;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace PelvaZo.ViewModels.WelcomeFlow;

/// <summary>
/// A comparison row adds an icon height and a divider flag to DisplayItem; the last row of the list
/// turns the divider off.
/// </summary>
public record TrialComparisonItem : DisplayItem
{
    public double IconHeight { get; init; }
    public bool ShowDivider { get; init; }
}

public class WelcomeToDraberiaViewModel : BindableBase, IDataErrorInfo, INavigationAware, IRegionMemberLifetime
{
    private readonly ICymeTro _cymeTro;
    private readonly IEmailCollectorService _emailCollectorService;
    private readonly IAmplitudeService _amplitudeService;
    private readonly IOSFacilities _osFacilities;
    private readonly ICustomizationService _customizationService;
    private readonly IEmailAddressCacheService _emailAddressCacheService;
    private readonly IWelcomeNavigator _welcomeNavigator;
    private readonly ILicenseService _licenseService;
    private DelegateCommand<string>? _continueWithFreeCommand;
    private DelegateCommand<string>? _viewPrivacyPolicyCommand;
    private DelegateCommand<string>? _startTrialCommand;
    private DelegateCommand<string>? _backCommand;
    private bool _isTeams;
    private bool _isExperiment;
    private string? _email;

    public WelcomeToDraberiaViewModel(ICymeTro cymeTro,
        IEmailCollectorService emailCollectorService,
        IAmplitudeService amplitudeService,
        IOSFacilities osFacilities,
        ICustomizationService customizationService,
        IEmailAddressCacheService emailAddressCacheService,
        IWelcomeNavigator welcomeNavigator,
        ILicenseService licenseService)
    {
        _cymeTro = cymeTro;
        _emailCollectorService = emailCollectorService;
        _amplitudeService = amplitudeService;
        _osFacilities = osFacilities;
        _customizationService = customizationService;
        _emailAddressCacheService = emailAddressCacheService;
        _welcomeNavigator = welcomeNavigator;
        _licenseService = licenseService;
    }

    /// <summary>
    /// CanExecute follows EnableContinueWithFreeButton; the Email validation indexer also raises
    /// CanExecuteChanged for this command explicitly.
    /// </summary>
    public DelegateCommand<string> ContinueWithFreeCommand => _continueWithFreeCommand
        ??= new DelegateCommand<string>(async automationId => await OnContinueWithFreeCommand(automationId))
            .ObservesCanExecute(() => EnableContinueWithFreeButton);

    public DelegateCommand<string> ViewPrivacyPolicyCommand => _viewPrivacyPolicyCommand 
        ??= new DelegateCommand<string>(ExecuteViewPrivacyPolicyCommand);

    public DelegateCommand<string> BackCommand => _backCommand
        ??= new DelegateCommand<string>(OnBackCommand);

    public DelegateCommand<string> StartTrialCommand => _startTrialCommand
        ??= new DelegateCommand<string>(async automationId => await OnStartTrialCommand(automationId))
            .ObservesCanExecute(() => EnableStartTrialButton);

    public bool KeepAlive => false;

    /// <summary>
    /// Read from the settings model on every access rather than cached, so it reflects the current
    /// ApplicationSettings.
    /// </summary>
    public bool HaveCollectedEmail => _cymeTro.GetModel<ApplicationSettings>().EmailCollected;

    public string? Email
    {
        get => _email;
        set => SetProperty(ref _email, value);
    }

    public bool IsTeams
    {
        get => _isTeams;
        set
        {
            SetProperty(ref _isTeams, value);
            // ShowTeamsEmailCollection is derived from IsTeams and has no setter of its own, so
            // its change must be raised here.
            RaisePropertyChanged(nameof(ShowTeamsEmailCollection));
        }
    }

    public bool IsExperiment
    {
        get => _isExperiment;
        // Set only by UpdateTrialBasedProperties, which derives it from trial availability and the
        // test-group customization.
        private set => SetProperty(ref _isExperiment, value);
    }

    /// <summary>
    /// Email is optional: empty or whitespace keeps the buttons enabled, while non-empty text must
    /// pass IsValidEmail; for example, "" enables them and "abc" disables them if it fails
    /// validation.
    /// </summary>
    public bool EnableContinueWithFreeButton => string.IsNullOrWhiteSpace(Email) || IsValidEmail;
    public bool EnableStartTrialButton => string.IsNullOrWhiteSpace(Email) || IsValidEmail;

    public bool IsValidEmail => Email.IsValidEmail();

    public bool TrialAvailable => _licenseService.PremiumTrialAvailable;

    /// <summary>
    /// The Teams email prompt appears only when Teams mode is on and no email has been collected
    /// yet.
    /// </summary>
    public bool ShowTeamsEmailCollection => HaveCollectedEmail is false && IsTeams;

    public string Header => GetHeaderCopy();

    public string Description => TrialAvailable
        ? TranslationService.GetValue("WelcomeFlowWelcomeToYourFreeTrialDesc")
        : TranslationService.GetValue("WelcomeToDraberiaFreeDesc");

    /// <summary>
    /// IDataErrorInfo indexer queried per property by the binding system; only Email is checked. A
    /// null result means no error, so an empty Email is never reported. Each query also refreshes
    /// the continue command's CanExecute.
    /// </summary>
    public string this[string propertyName]
    {
        get
        {
            if (propertyName == nameof(Email))
            {
                ContinueWithFreeCommand?.RaiseCanExecuteChanged();
                if (!string.IsNullOrEmpty(Email) && IsValidEmail is false)
                {
                    return TranslationService.GetValue("InvalidEmail");
                }
            }

            return null;
        }
    }

    /// <summary>
    /// No object-level error is reported; validation is per property only.
    /// </summary>
    public string Error => null;

    /// <summary>
    /// Stays empty until UpdateTrialBasedProperties runs in OnNavigatedTo; the commands send it as
    /// their telemetry source.
    /// </summary>
    private string _rootTelemetry = string.Empty;
    private string _navigationSource = string.Empty;

    /// <summary>
    /// Features and TrialComparisonItems are mutually exclusive: exactly one is empty, depending on
    /// IsExperiment. Each read builds a new collection, so raising the property change rebuilds the
    /// list.
    /// </summary>
    public ObservableCollection<DisplayItem> Features => IsExperiment ? new ObservableCollection<DisplayItem>() : GetFeatures();

    public ObservableCollection<TrialComparisonItem> TrialComparisonItems => IsExperiment ? GetTrialComparisonItems() : new ObservableCollection<TrialComparisonItem>();

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // Paired with the unsubscribe in OnNavigatedFrom; the handler refreshes all
        // trial-dependent properties while the page is shown.
        _licenseService.PremiumTrialAvailableChanged += OnTrialAvailableChanged;

        // Null-conditional access yields null when the context, its parameters or the key are
        // absent.
        _navigationSource = navigationContext?.Parameters?.GetValue<string>("navigationSource");

        var customizationList = _customizationService.GetCustomizations(CustomizableModule.WelcomePage);
        IsTeams = customizationList.Contains(CustomizationType.WelcomePageTeamsMode);

        // Logged before UpdateTrialBasedProperties, so it reads TrialAvailable from the license
        // service directly; its properties carry the navigation source and any experiment group.
        _amplitudeService.AddEvent(TrialAvailable ? "Show WelcomePremiumTrial"  : "Show WelcomeFree", GetEventProperties(customizationList));

        UpdateTrialBasedProperties();
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _licenseService.PremiumTrialAvailableChanged -= OnTrialAvailableChanged;

        _amplitudeService.AddEvent(TrialAvailable ? "Close WelcomePremiumTrial" : "Close WelcomeFree", null);
    }

    /// <summary>
    /// The event's bool argument is not used; TrialAvailable is re-read from the license service
    /// instead.
    /// </summary>
    private void OnTrialAvailableChanged(bool a) => UpdateTrialBasedProperties();

    /// <summary>
    /// Only a valid email is cached and sent; an empty field skips straight to closing. The send is
    /// awaited first, so the flow closes only after it completes.
    /// </summary>
    private async Task OnContinueWithFreeCommand(string automationId)
    {
        if (IsValidEmail)
        {
            _emailAddressCacheService.CacheEmailAddress(Email);
            await _emailCollectorService.SendCollectedEmailAsync(Email, EmailCollectionPath.Welcome, _rootTelemetry);
        }
        _welcomeNavigator.CloseWelcomeFlow();
    }

    private void ExecuteViewPrivacyPolicyCommand(string automationID)
    {
        _osFacilities.OpenUrl(new Uri("https://links.vendor.example/support/privacy_policy"));
    }

    /// <summary>
    /// Back returns to the email collection page, tagging the source with this page's telemetry
    /// root and the clicked control's automation id.
    /// </summary>
    private void OnBackCommand(string automationID)
    {
        _welcomeNavigator.NavigateWelcomePage(WelcomePage.EmailCollection,
            new NavigationParameters { { "navigationSource", $"{_rootTelemetry}.{automationID}" } });
    }

    /// <summary>
    /// Builds three feature cards. The trial variant lists protection, advice and scanning. The
    /// free variant marks the first two cards as free and the third as not free.
    /// </summary>
    private ObservableCollection<DisplayItem> GetFeatures()
    {
        if (TrialAvailable)
        {
            return new ObservableCollection<DisplayItem>
            {
                new()
                {
                    Title = TranslationService.GetValue("AlwaysOnProtection"),
                    Description = TranslationService.GetValue("AlwaysOnProtectionDesc"),
                    ImageKey = "MB5.Image.WelcomeToDraberia.Cleaned"
                },
                new()
                {
                    Title = TranslationService.GetValue("ExpertAdvice"),
                    Description = TranslationService.GetValue("ExpertAdviceDesc"),
                    ImageKey = "MB5.Image.WelcomeToDraberia.Advice"
                },
                new()
                {
                    Title = TranslationService.GetValue("AutomaticScanning"),
                    Description = TranslationService.GetValue("AutomaticScanningDesc"),
                    ImageKey = "MB5.Image.WelcomeToDraberia.CleanDevice",
                }
            };
        }
        else
        {
            var displayItemCollection = new ObservableCollection<DisplayItem>
                {
                    new()
                    {
                        Title = TranslationService.GetValue("CleanDevice"),
                        Description = TranslationService.GetValue("CleanDeviceDesc"),
                        ImageKey = "MB5.Image.WelcomeToDraberia.CleanDevice",
                        Free = true
                    },
                    new()
                    {
                        Title = TranslationService.GetValue("ExpertAdvice"),
                        Description = TranslationService.GetValue("ExpertAdviceDesc"),
                        ImageKey = "MB5.Image.WelcomeToDraberia.Advice",
                        Free = true
                    },
                    new()
                    {
                        Title = TranslationService.GetValue("CompleteProtection"),
                        Description = TranslationService.GetValue("CompleteProtectionDesc"),
                        ImageKey = "MB5.Image.WelcomeToDraberia.Protection",
                        Free = false
                    },
                };

            // A ThreatProtection customization swaps the third card, index 2 "CompleteProtection",
            // for one with the always-on protection description; the title, image and Free flag
            // stay the same.
            var customizationList = _customizationService.GetCustomizations(CustomizableModule.ThreatProtection);

            if (customizationList.Contains(CustomizationType.ShowThreatProtectionContentAlwaysOnThreatProtection))
            {
                var dp = new DisplayItem
                {
                    Title = TranslationService.GetValue("CompleteProtection"),
                    Description = TranslationService.GetValue("AlwaysOnThreatProtectionDesc"),
                    ImageKey = "MB5.Image.WelcomeToDraberia.Protection",
                    Free = false
                };
                displayItemCollection[2] = dp;
            }

            return displayItemCollection;
        }
    }

    /// <summary>
    /// Six rows: the first three are Free and the last three are not. Icon heights are 18, 18, 18,
    /// 18, 13 and 17, and only the last row hides its divider.
    /// </summary>
    private ObservableCollection<TrialComparisonItem> GetTrialComparisonItems()
    {
        return new ObservableCollection<TrialComparisonItem>
        {
            new()
            {
                IconKey = "IconTarget",
                IconHeight = 18,
                Title = TranslationService.GetValue("ScanAndRemoveThreats"),
                Free = true,
                ShowDivider = true
            },
            new()
            {
                IconKey = "IconScamGuard",
                IconHeight = 18,
                Title = TranslationService.GetValue("CheckLinkOrMessageScam"),
                Free = true,
                ShowDivider = true
            },
            new()
            {
                IconKey = "IconIdentity",
                IconHeight = 18,
                Title = TranslationService.GetValue("ExposedInfoOnline"),
                Free = true,
                ShowDivider = true
            },
            new()
            {
                IconKey = "IconSecurity",
                IconHeight = 18,
                Title = TranslationService.GetValue("StopThreatsBeforeTheyStrike"),
                Free = false,
                ShowDivider = true
            },
            new()
            {
                IconKey = "IconSuspiciousActivity",
                IconHeight = 13,
                Title = TranslationService.GetValue("BlockDangerousSites"),
                Free = false,
                ShowDivider = true
            },
            new()
            {
                IconKey = "IconWarning",
                IconHeight = 17,
                Title = TranslationService.GetValue("GetAlertsAndMuchMore"),
                Free = false,
                ShowDivider = false
            }
        };
    }

    /// <summary>
    /// Unlike continue-with-free, which closes the flow, this moves to sign-in. It passes the
    /// telemetry root as trialStartSource, e.g. "flowWelcome.pageWelcomePremiumTrial".
    /// </summary>
    private async Task OnStartTrialCommand(string automationId)
    {
        if (IsValidEmail)
        {
            _emailAddressCacheService.CacheEmailAddress(Email);
            await _emailCollectorService.SendCollectedEmailAsync(Email, EmailCollectionPath.PremiumWelcome, _rootTelemetry);
        }

        _welcomeNavigator.NavigateWelcomePage(WelcomePage.SignIn,
            new NavigationParameters { { "trialStartSource", _rootTelemetry } });
    }

    /// <summary>
    /// The experiment title takes priority; otherwise the trial or free title follows
    /// TrialAvailable.
    /// </summary>
    private string GetHeaderCopy()
    {
        if (IsExperiment)
        {
            return TranslationService.GetValue("WelcomeToYourFreeTrialExperimentTitle");
        }

        return TranslationService.GetValue(TrialAvailable ? "WelcomeToYourFreeTrial"  : "WelcomeToDraberiaFree");
    }
    
    /// <summary>
    /// IsExperiment must be set before Header, Features and TrialComparisonItems are raised,
    /// because all three read it. Example: trial available plus the TrialComparisonTestGroup
    /// customization gives IsExperiment true, an empty Features list, six comparison rows and the
    /// root "flowWelcome.pageWelcomePremiumTrial". Without a trial, IsExperiment is false whatever
    /// the customization.
    /// </summary>
    private void UpdateTrialBasedProperties()
    {
        RaisePropertyChanged(nameof(TrialAvailable));
        IsExperiment = TrialAvailable && _customizationService.GetCustomizations(CustomizableModule.WelcomePage).Contains(CustomizationType.TrialComparisonTestGroup);

        _rootTelemetry = "flowWelcome." + (TrialAvailable ? "pageWelcomePremiumTrial" : "pageWelcomeFree" );
        RaisePropertyChanged(nameof(Header));
        RaisePropertyChanged(nameof(Description));
        RaisePropertyChanged(nameof(Features));
        RaisePropertyChanged(nameof(TrialComparisonItems));
    }
    
     /// <summary>
     /// Source is always set. Experiment fields are added only when a trial is available and the
     /// user is in either group; if both groups are present, treatment wins and Variant is "test1".
     /// </summary>
     private AmplitudeEventProperties GetEventProperties(System.Collections.Generic.IReadOnlyList<CustomizationType> customizationList)
    {
        var result = new AmplitudeEventProperties { Source = _navigationSource };
        
        if (!TrialAvailable)
        {
            return result;
        }

        var experimentTreatment = customizationList.Contains(CustomizationType.TrialComparisonTestGroup);
        var experimentControl = customizationList.Contains(CustomizationType.TrialComparisonControlGroup);

        if (experimentTreatment || experimentControl)
        {
            result.ExperimentId = "solsalix-13704";
            result.Variant = experimentTreatment ? "test1" : "control";
        }
        
        return result;
    }
}
