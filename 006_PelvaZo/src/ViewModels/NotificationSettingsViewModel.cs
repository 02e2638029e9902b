using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Data;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Regions;
using Prism.Services.Dialogs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace PelvaZo.ViewModels;

public class NotificationSettingsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime, IDestructible
{
	private readonly ILicenseService _licenseService;

	private readonly ICymeTro _cymeTro;

	private readonly IPoliciesService _policiesService;

	private readonly IRTPService _rtpService;

	private readonly IEventAggregator _eventAggregator;

	private readonly IDialogService _dialogService;

	private readonly INotificationsSettingsService _notificationsSettingsService;

	private readonly ICustomizationService _customizationService;

	private readonly IOSFacilities _osFacilities;

	private readonly IEnvironmentService _environmentService;

	private readonly IAmplitudeService _amplitudeService;

	private readonly ITamperProtectionService _tamperProtectionService;

	private readonly ISettingsTelemetryService _settingsTelemetryService;

	private readonly IVPNService _vpnservice;

	private readonly INotificationSuppressionService _notificationSuppressionService;

	private DelegateCommand _configureMwacCommand;

	private readonly ILaunchCartService _launchCartService;

	private DelegateCommand _configurePlayModeCommand;

	private DelegateCommand<string> _premiumUpsellCommand;

	private DelegateCommand _scanNewDownloadsOptionChangedCommand;

	private DelegateCommand<string> _restoreDefaultSettingsCommand;

	private DelegateCommand<string> _manageAlertsCommand;

	private bool _suppressMwacNotificationsForSelectedApps;

	private int _suppressMwacNotificationsAppCount;

	private int _playModeCount;

	private bool _enableScanNewDownloads;

	private bool _showScanNewDownloads;

	/// <summary>
	/// Built once per type, so labels are translated on first use and do not follow a later
	/// language change. Entry order sets the order shown, and the first entry (hourly) is the
	/// initial selection.
	/// </summary>
	private static readonly List<Tuple<string, TimeSpan>> _scanNewDownloadsOptions = new List<Tuple<string, TimeSpan>>
	{
		new Tuple<string, TimeSpan>(TranslationService.GetValue("Hourly"), TimeSpan.FromHours(1.0)),
		new Tuple<string, TimeSpan>(TranslationService.GetValue("Daily"), TimeSpan.FromDays(1.0)),
		new Tuple<string, TimeSpan>(TranslationService.GetValue("Weekly") + " (" + TranslationService.GetValue("Recommended").ToLowerInvariant() + ")", TimeSpan.FromDays(7.0)),
		new Tuple<string, TimeSpan>(TranslationService.GetValue("EveryTwoWeeks"), TimeSpan.FromDays(14.0))
	};

	private const int DEFAULT_CLOSE_NOTIFY_TIMEOUT = 120000;

	private readonly string _rootTelemetry = "Settings.pageNotifications";

	/// <summary>
	/// Keys are timeouts in milliseconds, where 0 means the notification is never closed
	/// automatically. The 120000 entry (2 minutes) is the one marked recommended and matches the
	/// value written on restore.
	/// </summary>
	private readonly Dictionary<int, string> _closeNotificationIntervals = new Dictionary<int, string>
	{
		{ 3000, string.Format(TranslationService.GetValue("SecondsTemplate"), 3) },
		{ 10000, string.Format(TranslationService.GetValue("SecondsTemplate"), 10) },
		{ 30000, string.Format(TranslationService.GetValue("SecondsTemplate"), 30) },
		{ 120000, string.Format(TranslationService.GetValue("MinutesTemplate"), 2) + " (" + TranslationService.GetValue("recommended") + ")" },
		{ 180000, string.Format(TranslationService.GetValue("MinutesTemplate"), 3) },
		{ 0, TranslationService.GetValue("Donotclose") }
	};

	/// <summary>
	/// Values are reminder intervals in days. ScanReminderOption exposes an index into this array,
	/// and ScanReminderOptions builds its labels in the same order, so the two must stay aligned.
	/// </summary>
	private readonly int[] _days = new int[] { 1, 3, 7, 14, 30 };

	private Tuple<string, TimeSpan> _selectedScanNewDownloadsOption = _scanNewDownloadsOptions.FirstOrDefault();

	public bool KeepAlive => false;

	/// <summary>
	/// Suffix appended to automation ids so free-user variants of controls can be told apart.
	/// </summary>
	public string AutomationIdAppendString
	{
		get
		{
			if (!IsUserLicensed)
			{
				return "PremiumOnly";
			}
			return "";
		}
	}

	public bool HasVPN => _licenseService.HasVPNFeatures;

	/// <summary>
	/// Read from the customization service on each access, so a change there shows on the next
	/// binding refresh.
	/// </summary>
	public bool HideAntiExploitSettings => _customizationService.GetCustomizations(CustomizableModule.GeneralUI).Contains(CustomizationType.ShowAntiExploit);

	public bool ShowWebcamAccessSettings => _osFacilities.IsWindows10OrHigher();

	/// <summary>
	/// Privacy settings appear when either VPN features or webcam settings apply.
	/// </summary>
	public bool ShowPrivacySettings => HasVPN || ShowWebcamAccessSettings;

	public DelegateCommand ConfigureMwacCommand
	{
		get
		{
			if (_configureMwacCommand == null)
			{
				_configureMwacCommand = new DelegateCommand(ExecuteConfigureMwacCommand);
				return _configureMwacCommand;
			}
			return _configureMwacCommand;
		}
	}

	public DelegateCommand ConfigurePlayModeCommand
	{
		get
		{
			if (_configurePlayModeCommand == null)
			{
				_configurePlayModeCommand = new DelegateCommand(ExecuteConfigurePlayModeCommand);
				return _configurePlayModeCommand;
			}
			return _configurePlayModeCommand;
		}
	}

	public DelegateCommand<string> PremiumUpsellCommand
	{
		get
		{
			if (_premiumUpsellCommand == null)
			{
				_premiumUpsellCommand = new DelegateCommand<string>(ExecutePremiumUpsellCommand);
				return _premiumUpsellCommand;
			}
			return _premiumUpsellCommand;
		}
	}

	public DelegateCommand ScanNewDownloadsOptionChangedCommand
	{
		get
		{
			if (_scanNewDownloadsOptionChangedCommand == null)
			{
				_scanNewDownloadsOptionChangedCommand = new DelegateCommand(ExecuteScanNewDownloadsChangedCommand);
				return _scanNewDownloadsOptionChangedCommand;
			}
			return _scanNewDownloadsOptionChangedCommand;
		}
	}

	public DelegateCommand<string> RestoreDefaultSettingsCommand
	{
		get
		{
			if (_restoreDefaultSettingsCommand == null)
			{
				// CanExecute is false while notification settings are locked. true asks the lock
				// check to prompt for the password when evaluated.
				_restoreDefaultSettingsCommand = new DelegateCommand<string>(ExecuteRestoreDefaultSettingsCommand, (string _) => !_tamperProtectionService.IsNotificationsLocked(true));
				return _restoreDefaultSettingsCommand;
			}
			return _restoreDefaultSettingsCommand;
		}
	}

	public DelegateCommand<string> ManageAlertsCommand
	{
		get
		{
			if (_manageAlertsCommand == null)
			{
				_manageAlertsCommand = new DelegateCommand<string>(ExecuteManageAlertsCommand);
				return _manageAlertsCommand;
			}
			return _manageAlertsCommand;
		}
	}

	public bool IsUserLicensed => _licenseService.HasPremiumFeatures;

	public bool IsUserPremium
	{
		get
		{
			// True only for the missed-check-in and grace-period license states. Every other state
			// sends ManageAlertsCommand to the upgrade prompt.
			if (_licenseService.LicenseStatePremium != Draberia.Protection.Interop._LicenseStateEnum.LICENSE_ACTIVATED_PREMIUM_MISSED_CHECKIN)
			{
				return _licenseService.LicenseStatePremium == Draberia.Protection.Interop._LicenseStateEnum.LICENSE_GRACE_PERIOD;
			}
			return true;
		}
	}

	public bool IsDeviceAlertsSettingVisible => _customizationService.GetCustomizations(CustomizableModule.GeneralUI).Contains<CustomizationType>(CustomizationType.CustomizableNotificationSupport);

	public bool IsTeams => _customizationService.GetCustomizations(CustomizableModule.Licensing).Contains(CustomizationType.NoConsumerLicensingScreens);

	public bool ShowScanNotificationsWithoutThreat
	{
		get
		{
			return _cymeTro.GetModel<ScanSettings>().ScansCompleteWithoutThreats;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(ScanSettings settings)
			{
				settings.ScansCompleteWithoutThreats = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationScanCompleteNoThreats");
		}
	}

	public bool SecuritySummaryNotif
	{
		get
		{
			// The stored value is left unchanged. Only the displayed value is masked by the
			// license, so a free user sees off.
			return _cymeTro.GetModel<ScanSettings>().SecuritySummary && IsUserLicensed;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(ScanSettings settings)
			{
				settings.SecuritySummary = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationMonthlySecuritySummary");
		}
	}

	public bool ShowMaliciousWebsiteNotification
	{
		get
		{
			// Same masking rule: the stored flag is shown only while premium features are present.
			if (_cymeTro.GetModel<NotificationsSettings>().ShowMaliciousWebsiteNotification)
			{
				return IsUserLicensed;
			}
			return false;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.ShowMaliciousWebsiteNotification = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationMWACThreatBlocked");
		}
	}

	public bool SuppressMwacNotificationsForSelectedApps
	{
		get
		{
			return _suppressMwacNotificationsForSelectedApps;
		}
		set
		{
			// The field is updated for the binding, and the stored setting is also written, so the
			// two stay in step until the next navigation reloads the field.
			SetProperty(ref _suppressMwacNotificationsForSelectedApps, value, "SuppressMwacNotificationsForSelectedApps");
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.SuppressMwacNotificationsForSelectedApps = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationMWACSuppressApp");
		}
	}

	public bool ShowMalwareBlockedNotification
	{
		get
		{
			if (_cymeTro.GetModel<NotificationsSettings>().ShowMalwareBlockedNotification)
			{
				return IsUserLicensed;
			}
			return false;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.ShowMalwareBlockedNotification = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationRTPAutoQuarantined");
		}
	}

	public bool ShowRansomwareBlockedNotification
	{
		get
		{
			if (_cymeTro.GetModel<NotificationsSettings>().ShowRansomwareBlockedNotification)
			{
				return IsUserLicensed;
			}
			return false;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.ShowRansomwareBlockedNotification = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationARWAutoQuarantined");
		}
	}

	public bool ShowExploitBlockedNotification
	{
		get
		{
			if (_cymeTro.GetModel<NotificationsSettings>().ShowExploitBlockedNotification)
			{
				return IsUserLicensed;
			}
			return false;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.ShowExploitBlockedNotification = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationAEThreatBlocked");
		}
	}

	public bool ShowVpnConnectedAndDisconnectedNotification
	{
		get
		{
			return _cymeTro.GetModel<NotificationsSettings>().ShowVpnConnectedAndDisconnectedNotification;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.ShowVpnConnectedAndDisconnectedNotification = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationVPN");
		}
	}

	public bool ShowFirewallNotification
	{
		get
		{
			return _cymeTro.GetModel<NotificationsSettings>().ShowOutgoingConnectionBlockedNotification;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.ShowOutgoingConnectionBlockedNotification = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationWFCBlocked");
		}
	}

	public bool ShowWebcamAccessDetectedNotification
	{
		get
		{
			return _cymeTro.GetModel<NotificationsSettings>().ShowWebcamAccessDetectedNotification;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.ShowWebcamAccessDetectedNotification = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationWebcamAccess");
		}
	}

	public bool SecurityAdvisorNotification
	{
		get
		{
			return _cymeTro.GetModel<SecurityAdvisorSettings>().SecurityAdvisorNotification;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(SecurityAdvisorSettings x)
			{
				x.SecurityAdvisorNotification = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationAdvisor");
		}
	}

	public bool ShowWhatsNewNotification
	{
		get
		{
			return _cymeTro.GetModel<NotificationsSettings>().ShowWhatsNewNotifications;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.ShowWhatsNewNotifications = value;
			});
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationWhatsNew");
		}
	}

	public bool ShowRealTimeNotification
	{
		get
		{
			// Masked by the license like the other premium toggles. The setter still writes
			// through even when the getter reports false.
			return _policiesService.ShowRealTimeNotification && IsUserLicensed;
		}
		set
		{
			_policiesService.ShowRealTimeNotification = value;
		}
	}

	public Dictionary<int, string> CloseNotificationsAfter => _closeNotificationIntervals;

	public int CloseNotificationsAfterSelection
	{
		get
		{
			// The policy value is stored as uint milliseconds. It is cast here so it matches the
			// int keys of CloseNotificationsAfter.
			return (int)_policiesService.CloseNotifyTimeout;
		}
		set
		{
			_policiesService.CloseNotifyTimeout = (uint)value;
		}
	}

	public bool ScanReminder
	{
		get
		{
			return _cymeTro.GetModel<ScanSettings>().ScanReminder;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(ScanSettings settings)
			{
				settings.ScanReminder = value;
				// Both enabling and disabling re-arm the next reminder from now, e.g. with a
				// 30-day interval it becomes now plus 30 days. Silent protection is switched off
				// in the same update.
				settings.NextScanReminderTimeUtc = DateTime.UtcNow.AddDays(settings.ScanReminderInterval);
				settings.SilentProtectionEnabled = false;
			});
			// The handler subscribed in SubscribeToEvents raises change for ScanReminder and
			// ScanReminderOption, so this view and any other subscriber refresh from the store.
			_eventAggregator.GetEvent<ScanReminderEvent>().Publish();
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationScanHasNotRun");
		}
	}

	public bool PlayMode
	{
		get
		{
			// Shown as off for free users regardless of the RTP service state.
			return _rtpService.AutoGameModeSwitching && IsUserLicensed;
		}
		set
		{
			_rtpService.AutoGameModeSwitching = value;
		}
	}

	public bool MarketingNotifications
	{
		get
		{
			return _cymeTro.GetModel<NotificationsSettings>().MarketingNotifications;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
			{
				x.MarketingNotifications = value;
			});
			// The value lives in the settings store, not in a field, so the change is raised by
			// hand. Restore relies on this when it sets this property.
			RaisePropertyChanged("MarketingNotifications");
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationPromotionalMessages");
		}
	}

	public string[] ScanReminderOptions => (from day in _days
		select day switch
		{
			30 => string.Format(TranslationService.GetValue("DaysTemplate"), day) + " (" + TranslationService.GetValue("recommended") + ")", 
			_ => string.Format(TranslationService.GetValue((day == 1) ? "DayTemplate" : "DaysTemplate"), day), 
		}).ToArray();

	public int ScanReminderOption
	{
		get
		{
			// Maps the stored interval to its index, e.g. 7 days gives 2. An interval not in _days
			// falls back to index 0, which shows 1 day without changing what is stored.
			return _days.Select((int element, int index) => new { element, index }).FirstOrDefault(x => x.element.Equals(_cymeTro.GetModel<ScanSettings>().ScanReminderInterval))?.index ?? 0;
		}
		set
		{
			_cymeTro.AddOrUpdate(delegate(ScanSettings settings)
			{
				// value is used directly as an index, so it must be 0 to 4. The next reminder is
				// then re-armed from now with the new interval.
				settings.ScanReminderInterval = _days[value];
				settings.NextScanReminderTimeUtc = DateTime.UtcNow.AddDays(settings.ScanReminderInterval);
			});
			_eventAggregator.GetEvent<ScanReminderEvent>().Publish();
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationScanReminderDays");
		}
	}

	public string SuppressMwacNotificationsAppCount => CountString(_suppressMwacNotificationsAppCount);

	public string PlayModeCount => CountString(_playModeCount);

	public bool ShowScanNewDownloads
	{
		get
		{
			return _showScanNewDownloads;
		}
		set
		{
			SetProperty(ref _showScanNewDownloads, value, "ShowScanNewDownloads");
		}
	}

	public bool EnableScanNewDownloads
	{
		get
		{
			return _enableScanNewDownloads;
		}
		set
		{
			SetProperty(ref _enableScanNewDownloads, value, "EnableScanNewDownloads");
			// Publishing runs UpdateScanNewDownloads on this instance as well. That handler
			// compares against the current value, so it does nothing for an echo of this change
			// and the loop stops.
			ExecuteScanNewDownloadsChangedCommand();
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationScanReminderDownloads");
		}
	}

	public List<Tuple<string, TimeSpan>> ScanNewDownloadsOptions => _scanNewDownloadsOptions;

	public Tuple<string, TimeSpan> SelectedScanNewDownloadsOption
	{
		get
		{
			return _selectedScanNewDownloadsOption;
		}
		set
		{
			SetProperty(ref _selectedScanNewDownloadsOption, value, "SelectedScanNewDownloadsOption");
			_settingsTelemetryService.HandleNotificationsSettingsPropertyChanged("Settings: NotificationScanNewFilesDownloadsRemindMeIn");
		}
	}

	public NotificationSettingsViewModel(ILicenseService licenseService, ICymeTro cymeTro, IRTPService rtpService, IPoliciesService policiesService, IEventAggregator eventAggregator, IDialogService dialogService, INotificationsSettingsService notificationsSettingsService, ICustomizationService customizationService, IOSFacilities osFacilities, IEnvironmentService environmentService, IAmplitudeService amplitudeService, ITamperProtectionService tamperProtectionService, ISettingsTelemetryService settingsTelemetryService, IVPNService vpnService, INotificationSuppressionService notificationSuppressionService, ILaunchCartService launchCartService)
	{
		_licenseService = licenseService;
		_cymeTro = cymeTro;
		_policiesService = policiesService;
		_rtpService = rtpService;
		_eventAggregator = eventAggregator;
		_dialogService = dialogService;
		_notificationsSettingsService = notificationsSettingsService;
		_customizationService = customizationService;
		_osFacilities = osFacilities;
		_environmentService = environmentService;
		_amplitudeService = amplitudeService;
		_tamperProtectionService = tamperProtectionService;
		_settingsTelemetryService = settingsTelemetryService;
		_vpnservice = vpnService;
		_notificationSuppressionService = notificationSuppressionService;
		_launchCartService = launchCartService;
		// Service-level changes made outside this page are forwarded as property-change
		// notifications so bindings re-read the services. Destroy removes these handlers when the
		// page leaves its region.
		rtpService.AutoGameModeSwitchingChanged += OnAutoGameModeSwitchingChanged;
		policiesService.CloseNotifyChanged += OnCloseNotifyChanged;
		policiesService.ShowRealTimeNotificationChanged += OnShowRealTimeNotificationChanged;
		vpnService.FirewallNotificationsChanged += OnFirewallNotificationsChanged;
		rtpService.GameModeAppAdded += OnGameModeAppAdded;
		rtpService.GameModeAppRemoved += OnGameModeAppRemoved;
		rtpService.GameModeAppsCleared += OnGameModeAppsCleared;
		SubscribeToEvents();
		// Seeds the game-mode count that the add, remove and clear handlers adjust afterwards. A
		// null result leaves the count at 0.
		string[] gameModeAppIDs = rtpService.GetGameModeAppIDs();
		if (gameModeAppIDs != null)
		{
			_playModeCount = gameModeAppIDs.Length;
		}
	}

	public void OnNavigatedTo(NavigationContext navigationContext)
	{
		// Subscribed on arrival and removed in OnNavigatedFrom. With KeepAlive false the region
		// discards this instance after navigation away.
		_licenseService.LicenseStatePremiumChanged += OnLicenseStatePremiumChanged;
		_notificationSuppressionService.AppsChanged += UpdateNotificationsSuppressionAppsCount;
		// Read from the store on each navigation into the backing field, masked by the license. A
		// free user therefore sees the toggle off even when the stored value is on.
		_suppressMwacNotificationsForSelectedApps = _cymeTro.GetModel<NotificationsSettings>().SuppressMwacNotificationsForSelectedApps && IsUserLicensed;
		// The backing field was written directly, so the binding needs an explicit notification.
		RaisePropertyChanged("SuppressMwacNotificationsForSelectedApps");
		UpdateNotificationsSuppressionAppsCount();
		InitializeScanNewDownloads();
	}

	public bool IsNavigationTarget(NavigationContext navigationContext)
	{
		return true;
	}

	public void OnNavigatedFrom(NavigationContext navigationContext)
	{
		_licenseService.LicenseStatePremiumChanged -= OnLicenseStatePremiumChanged;
		_notificationSuppressionService.AppsChanged -= UpdateNotificationsSuppressionAppsCount;
	}

	public void Destroy()
	{
		// Leaving Settings removes the page without OnNavigatedFrom, so its handlers go here too.
		OnNavigatedFrom(null);
		_rtpService.AutoGameModeSwitchingChanged -= OnAutoGameModeSwitchingChanged;
		_policiesService.CloseNotifyChanged -= OnCloseNotifyChanged;
		_policiesService.ShowRealTimeNotificationChanged -= OnShowRealTimeNotificationChanged;
		_vpnservice.FirewallNotificationsChanged -= OnFirewallNotificationsChanged;
		_rtpService.GameModeAppAdded -= OnGameModeAppAdded;
		_rtpService.GameModeAppRemoved -= OnGameModeAppRemoved;
		_rtpService.GameModeAppsCleared -= OnGameModeAppsCleared;
	}

	private void OnAutoGameModeSwitchingChanged(bool _)
	{
		RaisePropertyChanged("PlayMode");
	}

	private void OnCloseNotifyChanged(uint _)
	{
		RaisePropertyChanged("CloseNotificationsAfterSelection");
	}

	private void OnShowRealTimeNotificationChanged(bool _)
	{
		RaisePropertyChanged("ShowRealTimeNotification");
	}

	private void OnFirewallNotificationsChanged(bool _)
	{
		RaisePropertyChanged("ShowFirewallNotification");
	}

	private void OnGameModeAppAdded(string _)
	{
		// The count is kept incrementally from service events, not re-read from the service.
		_playModeCount++;
		RaisePropertyChanged("PlayModeCount");
	}

	private void OnGameModeAppRemoved(string _)
	{
		_playModeCount--;
		RaisePropertyChanged("PlayModeCount");
	}

	private void OnGameModeAppsCleared()
	{
		_playModeCount = 0;
		RaisePropertyChanged("PlayModeCount");
	}

	/// <summary>
	/// Settings changed elsewhere arrive through the event aggregator. Each handler re-raises the
	/// matching property so the page reads the store again.
	/// </summary>
	private void SubscribeToEvents()
	{
		_eventAggregator.GetEvent<SecurityAdvisorNotificationSettingChanged>().Subscribe(delegate
		{
			RaisePropertyChanged("SecurityAdvisorNotification");
		});
		_eventAggregator.GetEvent<ScanNewDownloadsSettingsChangedEvent>().Subscribe(UpdateScanNewDownloads);
		_eventAggregator.GetEvent<ScanReminderEvent>().Subscribe(delegate
		{
			RaisePropertyChanged("ScanReminder");
			RaisePropertyChanged("ScanReminderOption");
		});
		_eventAggregator.GetEvent<WhatsNewNotificationsSettingsChangedEvent>().Subscribe(delegate
		{
			RaisePropertyChanged("ShowWhatsNewNotification");
		});
		_eventAggregator.GetEvent<MarketingNotificationsSettingsChangedEvent>().Subscribe(delegate
		{
			RaisePropertyChanged("MarketingNotifications");
		});
	}

	private void UpdateNotificationsSuppressionAppsCount()
	{
		_suppressMwacNotificationsAppCount = _notificationSuppressionService.AppCount;
		RaisePropertyChanged("SuppressMwacNotificationsAppCount");
	}

	/// <summary>
	/// 0 shows the no-apps text, 1 uses the singular template and any other count uses the plural
	/// one, e.g. 3 gives the ItemsAdded text filled with 3.
	/// </summary>
	private string CountString(int count)
	{
		return count switch
		{
			0 => TranslationService.GetValue("NoAppsAdded"), 
			1 => string.Format(TranslationService.GetValue("ItemAdded"), count), 
			_ => string.Format(TranslationService.GetValue("ItemsAdded"), count), 
		};
	}

	/// <summary>
	/// Every getter masked by IsUserLicensed, plus the VPN-dependent visibility, is re-raised so
	/// the page reflects the new license without reloading.
	/// </summary>
	private void OnLicenseStatePremiumChanged(Draberia.Protection.Interop._LicenseStateEnum _)
	{
		RaisePropertyChanged("IsUserLicensed");
		RaisePropertyChanged("ShowScanNotificationsWithoutThreat");
		RaisePropertyChanged("SecuritySummaryNotif");
		RaisePropertyChanged("ShowRealTimeNotification");
		RaisePropertyChanged("PlayMode");
		RaisePropertyChanged("HasVPN");
		RaisePropertyChanged("ShowPrivacySettings");
		RaisePropertyChanged("ShowMaliciousWebsiteNotification");
		RaisePropertyChanged("ShowMalwareBlockedNotification");
		RaisePropertyChanged("ShowRansomwareBlockedNotification");
		RaisePropertyChanged("ShowExploitBlockedNotification");
		RaisePropertyChanged("ShowVpnConnectedAndDisconnectedNotification");
	}

	private void ExecuteConfigureMwacCommand()
	{
		_eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PelvaZo.Enums.Enums.PrimaryModalType.SuppressNotificationsByApp);
	}

	private void ExecuteConfigurePlayModeCommand()
	{
		_eventAggregator.GetEvent<DisplayPrimaryModalEvent>().Publish(PelvaZo.Enums.Enums.PrimaryModalType.PlayMode);
	}

	private void ExecutePremiumUpsellCommand(string automationId)
	{
		// The telemetry source is the page root plus the control id, e.g.
		// "Settings.pageNotifications.<automationId>".
		_launchCartService.OpenUpgradeToPremium(_rootTelemetry + "." + automationId);
	}

	private void InitializeScanNewDownloads()
	{
		// Reads the downloaded-files alert settings into the backing fields without going through
		// the setters, so nothing is published back.
		NotificationSettings settings = _notificationsSettingsService.GetSettings(NotificationType.DownloadedFilesAlert);
		ShowScanNewDownloads = false;
		// FirstOrDefault leaves the selection null when the stored interval matches no option.
		// ExecuteScanNewDownloadsChangedCommand then skips publishing.
		_selectedScanNewDownloadsOption = ScanNewDownloadsOptions.FirstOrDefault((Tuple<string, TimeSpan> x) => x.Item2 == settings.Interval);
		_enableScanNewDownloads = settings.Enabled;
		RaisePropertyChanged("EnableScanNewDownloads");
		RaisePropertyChanged("SelectedScanNewDownloadsOption");
	}

	private void ExecuteScanNewDownloadsChangedCommand()
	{
		// Without a selected option there is no interval to send, so nothing is published.
		if (SelectedScanNewDownloadsOption != null)
		{
			_eventAggregator.GetEvent<ScanNewDownloadsSettingsChangedEvent>().Publish((EnableScanNewDownloads, SelectedScanNewDownloadsOption.Item2, true));
		}
	}

	private void UpdateScanNewDownloads((bool Enabled, TimeSpan Interval, bool IsCustomSpan) settings)
	{
		// Acts only when the incoming state differs from the current one, so this view's own
		// publish does not re-enter the setter.
		if (EnableScanNewDownloads != settings.Enabled)
		{
			if (settings.Enabled)
			{
				// When enabling, the incoming interval must equal one of the four options, because
				// First has no fallback.
				_selectedScanNewDownloadsOption = ScanNewDownloadsOptions.First((Tuple<string, TimeSpan> x) => x.Item2 == settings.Interval);
				RaisePropertyChanged("SelectedScanNewDownloadsOption");
			}
			EnableScanNewDownloads = settings.Enabled;
		}
	}

	private void ExecuteRestoreDefaultSettingsCommand(string automationId)
	{
		string automationID = "dialogRestoreDefaultSettingsConfirmation";
		DialogParameters parameters = new DialogParameters
		{
			{
				"header",
				TranslationService.GetValue("ResetSettingsConfirmationTitle")
			},
			{
				"body",
				TranslationService.GetValue("ResetNotificationsSettingsConfirmationContent")
			},
			{
				"buttonTextPrimary",
				TranslationService.GetValue("Confirm")
			},
			{
				"buttonTextSecondary",
				TranslationService.GetValue("Cancel")
			},
			{
				"buttonResultPrimary",
				ButtonResult.Yes
			},
			{
				"buttonResultSecondary",
				ButtonResult.Cancel
			},
			{
				"title",
				TranslationService.GetValue("ResetSettingsConfirmationTitle")
			},
			{ "height", 230 },
			{ "width", 460 },
			{ "automationID", automationID }
		};
		// Only the primary button (Yes) restores anything. The license checked at confirmation
		// time chooses which set of defaults is applied.
		_dialogService.ShowDialog("SimpleDialog", parameters, delegate(IDialogResult r)
		{
			if (r.Result == ButtonResult.Yes)
			{
				if (_licenseService.HasPremiumFeatures)
				{
					RestoreDefaultsForLicensed();
				}
				else
				{
					RestoreDefaultsForFree();
				}
			}
		});
	}

	private void RestoreDefaultsForLicensed()
	{
		ResetSecuritySummaryNotification();
		_policiesService.ShowRealTimeNotification = true;
		// 120000 ms is 2 minutes, the recommended entry in _closeNotificationIntervals.
		_policiesService.CloseNotifyTimeout = 120000u;
		ResetSecurityAdvisorNotification();
		ResetProtectionNotifications();
		ResetScanReminder(enabled: true);
		ResetScansCompleteWithoutThreatsNotification();
		// Game mode is turned off and its app list emptied. The cleared event resets the displayed
		// count to 0.
		_rtpService.AutoGameModeSwitching = false;
		_rtpService.ClearGameModeApps();
		MarketingNotifications = true;
		ResetWhatsNewNotification();
	}

	/// <summary>
	/// Free users get only the settings available without premium. Premium-only toggles, game mode
	/// and the real-time policy are left as stored.
	/// </summary>
	private void RestoreDefaultsForFree()
	{
		ResetSecurityAdvisorNotification();
		_policiesService.CloseNotifyTimeout = 120000u;
		ResetScanReminder(enabled: true);
		ResetScansCompleteWithoutThreatsNotification();
		MarketingNotifications = true;
		ResetWhatsNewNotification();
	}

	private void ResetSecurityAdvisorNotification(bool enabled = true)
	{
		_cymeTro.AddOrUpdate(delegate(SecurityAdvisorSettings x)
		{
			// The default argument makes a plain call restore the notification to on.
			x.SecurityAdvisorNotification = enabled;
		});
		RaisePropertyChanged("SecurityAdvisorNotification");
	}

	private void ResetWhatsNewNotification()
	{
		_cymeTro.AddOrUpdate(delegate(NotificationsSettings x)
		{
			x.ShowWhatsNewNotifications = true;
		});
		RaisePropertyChanged("ShowWhatsNewNotification");
	}

	private void ResetScanReminder(bool enabled)
	{
		_cymeTro.AddOrUpdate(delegate(ScanSettings settings)
		{
			settings.ScanReminder = enabled;
			// 30 days is the last entry of _days, index 4, which is the option labelled
			// recommended.
			settings.ScanReminderInterval = 30;
			// When disabled, MinValue is stored instead of a future time for the next reminder.
			settings.NextScanReminderTimeUtc = (enabled ? DateTime.UtcNow.AddDays(settings.ScanReminderInterval) : DateTime.MinValue);
		});
		// Both the toggle and the interval index change, so both bindings are refreshed.
		RaisePropertyChanged("ScanReminder");
		RaisePropertyChanged("ScanReminderOption");
	}

	private void ResetScanNewDownloads(bool enabled)
	{
		_enableScanNewDownloads = enabled;
		// Restores the weekly option, the one labelled recommended. Fields are set before
		// publishing so the echo into UpdateScanNewDownloads sees equal values.
		_selectedScanNewDownloadsOption = ScanNewDownloadsOptions.First((Tuple<string, TimeSpan> x) => x.Item2 == TimeSpan.FromDays(7.0));
		_eventAggregator.GetEvent<ScanNewDownloadsSettingsChangedEvent>().Publish((enabled, _selectedScanNewDownloadsOption.Item2, true));
		RaisePropertyChanged("EnableScanNewDownloads");
		RaisePropertyChanged("SelectedScanNewDownloadsOption");
	}

	private void ResetScansCompleteWithoutThreatsNotification(bool enabled = true)
	{
		_cymeTro.AddOrUpdate(delegate(ScanSettings settings)
		{
			settings.ScansCompleteWithoutThreats = enabled;
		});
		RaisePropertyChanged("ShowScanNotificationsWithoutThreat");
	}

	private void ResetSecuritySummaryNotification(bool enabled = true)
	{
		_cymeTro.AddOrUpdate(delegate(ScanSettings settings)
		{
			settings.SecuritySummary = enabled;
		});
		RaisePropertyChanged("SecuritySummaryNotif");
	}

	private void ExecuteManageAlertsCommand(string automationID)
	{
		// Only the premium states accepted by IsUserPremium open the account page. Everyone else
		// gets the upgrade prompt with the same automation id.
		if (IsUserPremium)
		{
			// MyAccountURL must be an absolute URI, because the Uri constructor is given no base.
			Uri uri = new Uri(_environmentService.MyAccountURL);
			_osFacilities.OpenUrl(uri);
			_amplitudeService.AddEvent("Launch MyAccount", new AmplitudeEventProperties
			{
				Source = _rootTelemetry + "." + automationID
			});
		}
		else
		{
			ExecutePremiumUpsellCommand(automationID);
		}
	}

	/// <summary>
	/// Each flag is written in its own AddOrUpdate call. Only afterwards are the bindings notified.
	/// </summary>
	private void ResetProtectionNotifications()
	{
		_cymeTro.AddOrUpdate(delegate(NotificationsSettings settings)
		{
			settings.ShowMaliciousWebsiteNotification = true;
		});
		_cymeTro.AddOrUpdate(delegate(NotificationsSettings settings)
		{
			settings.ShowMalwareBlockedNotification = true;
		});
		_cymeTro.AddOrUpdate(delegate(NotificationsSettings settings)
		{
			settings.ShowRansomwareBlockedNotification = true;
		});
		_cymeTro.AddOrUpdate(delegate(NotificationsSettings settings)
		{
			settings.ShowExploitBlockedNotification = true;
		});
		_cymeTro.AddOrUpdate(delegate(NotificationsSettings settings)
		{
			settings.ShowVpnConnectedAndDisconnectedNotification = true;
		});
		_cymeTro.AddOrUpdate(delegate(NotificationsSettings settings)
		{
			settings.ShowOutgoingConnectionBlockedNotification = true;
		});
		_cymeTro.AddOrUpdate(delegate(NotificationsSettings settings)
		{
			settings.ShowWebcamAccessDetectedNotification = true;
		});
		RaisePropertyChanged("ShowMaliciousWebsiteNotification");
		RaisePropertyChanged("ShowMalwareBlockedNotification");
		RaisePropertyChanged("ShowRansomwareBlockedNotification");
		RaisePropertyChanged("ShowExploitBlockedNotification");
		RaisePropertyChanged("ShowVpnConnectedAndDisconnectedNotification");
		RaisePropertyChanged("ShowWebcamAccessDetectedNotification");
	}
}
