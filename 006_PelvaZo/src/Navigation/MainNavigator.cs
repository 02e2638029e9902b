using PelvaZo.Core.Enums;
using PelvaZo.Enums;
using static PelvaZo.Enums.Enums;
using Prism.Events;
using Prism.Regions;

namespace PelvaZo.Navigation;

/// <summary>
/// Static factory members create the request objects. Each subclass sets NavigationPage in its
/// constructor, so callers cannot pair a subpage with the wrong main page.
/// </summary>
public interface IMainContentRegionNavigationParams
{
	/// <summary>
	/// Dashboard and MySubscription are created once and shared by every caller. Changing
	/// CloseModals on one of them changes it for all later requests.
	/// </summary>
	static IMainContentRegionNavigationParams Dashboard { get; } = new MainContentRegionNavigationParams { NavigationPage = MainNavigationPage.Home };
	/// <summary>
	/// Without arguments, this opens the identity dashboard with no extra Prism parameters.
	/// </summary>
	static IMainContentRegionNavigationParams Identity(IdentityPage page = IdentityPage.Dashboard, NavigationParameters? parameters = null) => new IdentityMainContentRegionNavigationParams { IdentityPage = page, Parameters = parameters };
	static IMainContentRegionNavigationParams Settings(SettingsPage page = SettingsPage.Main, NavigationParameters? parameters = null) => new SettingsMainContentRegionNavigationParams { SettingsPage = page, Parameters = parameters };
	static IMainContentRegionNavigationParams Tools(ToolsPage page = ToolsPage.Main, NavigationParameters? parameters = null) => new ToolsMainContentRegionNavigationParams { ToolsPage = page, Parameters = parameters };
	static IMainContentRegionNavigationParams ScamGuard(NavigationParameters? parameters = null) => new ScamGuardMainContentRegionNavigationParams { Parameters = parameters };
	static IMainContentRegionNavigationParams MySubscription { get; } = new MainContentRegionNavigationParams { NavigationPage = MainNavigationPage.MySubscription };
	static IMainContentRegionNavigationParams PrivacyControls(PrivacyControlsTab page = PrivacyControlsTab.WindowsPrivacySettings, NavigationParameters? parameters = null) => new PrivacyControlsMainContentRegionNavigationParams { PrivacyControlsTab = page, Parameters = parameters };

	/// <summary>
	/// The interface default for CloseModals would be false, but MainContentRegionNavigationParams
	/// initializes it to true. Every request built by these factories closes open modals unless the
	/// caller changes it.
	/// </summary>
	public MainNavigationPage NavigationPage { get; init; }

	/// <summary>
	/// After Change, closes any open modals if set to true. Current modals types include dynamic cards.
	/// </summary>
	public bool CloseModals { get; set; }
}

/// <summary>
/// Contains all navigation data required for main content region navigation.
///
/// We cannot pass in subroutes like with the detections module tabs because there is no union
/// type definition in csharp.
/// </summary>
public class MainContentRegionNavigationParams : IMainContentRegionNavigationParams
{
	/// <summary>
	/// Init-only. Subclasses can still assign it in their constructors, because constructors may
	/// set init-only properties.
	/// </summary>
	public MainNavigationPage NavigationPage { get; init; }

	/// <summary>
	/// After Change, closes any open modals if set to true. Current modals types include dynamic cards.
	/// </summary>
	public bool CloseModals { get; set; } = true;

	/// <summary>
	/// Navigation parameters to be passed along to the navigation target by Prism during navigation. Avoid using as much as possible.
	/// </summary>
	public NavigationParameters? Parameters { get; init; }
}

/// <summary>
/// Sets NavigationPage after the base constructor runs. Without an explicit subpage, the request
/// lands on the main settings page.
/// </summary>
public class SettingsMainContentRegionNavigationParams : MainContentRegionNavigationParams
{
	public SettingsMainContentRegionNavigationParams() : base()
	{
		NavigationPage = MainNavigationPage.Settings;
	}

	public SettingsPage SettingsPage { get; init; } = SettingsPage.Main;
}

public class IdentityMainContentRegionNavigationParams : MainContentRegionNavigationParams
{
	public IdentityMainContentRegionNavigationParams() : base()
	{
		NavigationPage = MainNavigationPage.Identity;
	}

	public IdentityPage IdentityPage { get; init; }
}

public class PrivacyControlsMainContentRegionNavigationParams : MainContentRegionNavigationParams
{
	public PrivacyControlsMainContentRegionNavigationParams() : base()
	{
		NavigationPage = MainNavigationPage.PrivacyControls;
	}

	public PrivacyControlsTab PrivacyControlsTab { get; init; }
}

public class ToolsMainContentRegionNavigationParams : MainContentRegionNavigationParams
{
	public ToolsMainContentRegionNavigationParams() : base()
	{
		NavigationPage = MainNavigationPage.Tools;
	}

	public ToolsPage ToolsPage { get; init; }
}

/// <summary>
/// Has no subpage field. Any ScamGuard-specific data travels only in Parameters.
/// </summary>
public class ScamGuardMainContentRegionNavigationParams : MainContentRegionNavigationParams
{
	public ScamGuardMainContentRegionNavigationParams() : base()
	{
		NavigationPage = MainNavigationPage.ScamGuard;
	}
}

/// <summary>
/// A Prism event carrying a main content navigation request. Subscribers receive the interface type
/// and can cast it to a subclass to read the subpage.
/// </summary>
public class MainContentRegionNavigationRequested : PubSubEvent<IMainContentRegionNavigationParams> { }
