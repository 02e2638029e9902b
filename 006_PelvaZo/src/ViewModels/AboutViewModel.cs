/*
 * Backs an About page. It shows the program, protection and component versions and the last
 * database update time, and it offers commands that close the modal, open fixed web pages, record
 * feedback telemetry or ask for the check-for-updates dialog. The version values are not stored
 * here: each get reads them live from the update service. While the page is shown, the class
 * subscribes to the update service's change events and raises PropertyChanged so that bindings
 * fetch the new values. Subscriptions are added in OnNavigatedTo and removed in OnNavigatedFrom,
 * so the two calls must pair up.
 */
using System.Runtime.InteropServices;
using PelvaZo.Core;
using PelvaZo.Core.Interfaces;
using PelvaZo.Core.Utils;
using static PelvaZo.Enums.Enums;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class AboutViewModel : BindableBase, INavigationAware
{
    private readonly ILicenseService _licenseService;
    private readonly IEventAggregator _eventAggregator;
    private readonly IValreTec _valreTec;
    private readonly IUpdateService _updateService;
    private readonly IOSFacilities _osFacilities;
    private readonly IAmplitudeService _amplitudeService;

    private DelegateCommand<string> _closeCommand;
    private DelegateCommand<string> _viewProductInformationCommand;
    private DelegateCommand<string> _giveFeedbackCommand;
    private DelegateCommand<string> _thirdPartyNoticesCommand;
    private DelegateCommand<string> _endUserLicenseAgreementCommand;
    private DelegateCommand<string> _checkForUpdatesCommand;
    /// <summary>
    /// Captured once at construction. ProgramVersion combines it with the product version on every
    /// read.
    /// </summary>
    private readonly Architecture _architecture;
    /// <summary>
    /// Prefix for the telemetry Source. It is joined to the command's automation id with a dot, so
    /// an id of "buttonX" becomes "pageAbout.buttonX".
    /// </summary>
    private readonly string _rootTelemetry = "pageAbout";

    public AboutViewModel(IEventAggregator eventAggregator, ILicenseService licenseService, IValreTec valreTec, IUpdateService updateService, IOSFacilities osFacilities, IArchitectureProvider architectureProvider, IAmplitudeService amplitudeService)
    {
        _eventAggregator = eventAggregator;
        _licenseService = licenseService;
        _valreTec = valreTec;
        _updateService = updateService;
        _osFacilities = osFacilities;
        _architecture = architectureProvider.GetProcessArchitecture();
        _amplitudeService = amplitudeService;
    }
    /// <summary>
    /// Hooks the three update-service events so that changes made while the page is visible refresh
    /// the bound properties.
    /// </summary>
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _updateService.DbClsPkgVersionChanged += OnDbClsPkgVersionChanged;
        _updateService.ControllersVersionChanged += OnControllersVersionChanged;
        _updateService.LastDbUpdateTimeStampChanged += OnLastDbUpdateTimeStampChanged;
    }

    /// <summary>
    /// Returning true lets Prism reuse an existing instance when this view is navigated to again.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    /// <summary>
    /// Detaches the same handlers that were added on arrival. Without this, the update service
    /// would keep referencing this instance and keep raising notifications for a page that is no
    /// longer shown.
    /// </summary>
    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _updateService.DbClsPkgVersionChanged -= OnDbClsPkgVersionChanged;
        _updateService.ControllersVersionChanged -= OnControllersVersionChanged;
        _updateService.LastDbUpdateTimeStampChanged -= OnLastDbUpdateTimeStampChanged;
    }

    /// <summary>
    /// Each command is created on first access and cached in its backing field, so the view always
    /// binds to one instance. The string parameter carries the clicked control's automation id.
    /// </summary>
    public DelegateCommand<string> CloseCommand =>
        _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));

    public DelegateCommand<string> ViewProductInformationCommand =>
        _viewProductInformationCommand ?? (_viewProductInformationCommand = new DelegateCommand<string>(OnViewProductInformationCommand));


    public DelegateCommand<string> GiveFeedbackCommand =>
        _giveFeedbackCommand ?? (_giveFeedbackCommand = new DelegateCommand<string>(OnGiveFeedbackCommand));

    public DelegateCommand<string> ThirdPartyNoticesCommand =>
        _thirdPartyNoticesCommand ?? (_thirdPartyNoticesCommand = new DelegateCommand<string>(OnThirdPartyNoticesCommand));

    public DelegateCommand<string> EndUserLicenseAgreementCommand =>
        _endUserLicenseAgreementCommand ?? (_endUserLicenseAgreementCommand = new DelegateCommand<string>(OnEndUserLicenseAgreementCommand));

    public DelegateCommand<string> CheckForUpdatesCommand =>
        _checkForUpdatesCommand ?? (_checkForUpdatesCommand = new DelegateCommand<string>(OnCheckForUpdatesCommand));

    public string ProgramVersion => AppVersionUtils.GetProgramVersionWithArchitecture(_valreTec.ProductVersion, _architecture);

    public string ProtectionVersion => _updateService.DbClsPkgVersion;

    public string ComponentVersion => _updateService.ControllersVersion;

    public DateTime LastDbUpdateTimeStamp => _updateService.LastDbUpdateTimeStamp;

    private void OnCloseCommand(string automationId)
    {
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
    }

    private void OnViewProductInformationCommand(string automationId)
    {
        _osFacilities.OpenUrl(new Uri("https://links.draberia.com/windows/support/help_center"));
    }

    /// <summary>
    /// Opens the feedback address that the license service picks for the current license state. It
    /// then records a "Launch Page" event whose Source is the page prefix plus the control id and
    /// whose Url is that same address.
    /// </summary>
    private void OnGiveFeedbackCommand(string automationId)
    {
        var url = _licenseService.GetLicenseStateSpecificFeedbackUrl();
        _osFacilities.OpenUrl(new Uri(url));
        _amplitudeService.AddEvent("Launch Page", new AmplitudeEventProperties
        {
            Source = $"{_rootTelemetry}.{automationId}",
            Type = "generic",
            Url = url
        });
    }

    private void OnThirdPartyNoticesCommand(string automationId)
    {
        _osFacilities.OpenUrl(new Uri("https://www.draberia.com/support/thirdpartynotices"));
    }
    private void OnEndUserLicenseAgreementCommand(string automationId)
    {
        _osFacilities.OpenUrl(new Uri("https://www.draberia.com/eula"));
    }
    private void OnCheckForUpdatesCommand(string automationId)
    {
        // Publishes a request for the check-for-updates secondary modal with no extra payload, so
        // whichever host listens for the event can show it.
        _eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.CheckForUpdates, null);
    }

    /// <summary>
    /// The new value is ignored. Raising PropertyChanged makes the binding read ProtectionVersion
    /// again from the update service.
    /// </summary>
    private void OnDbClsPkgVersionChanged(string value)
    {
        RaisePropertyChanged(nameof(ProtectionVersion));
    }

    private void OnControllersVersionChanged(string value)
    {
        RaisePropertyChanged(nameof(ComponentVersion));
    }

    private void OnLastDbUpdateTimeStampChanged(DateTime value)
    {
        RaisePropertyChanged(nameof(LastDbUpdateTimeStamp));
    }
}
