/*
 * Attaches this service's handlers to every event of the web protection controller: protection
 * state and status, exclusions, blocked sites, action prompts, brute force and remote desktop
 * protection, and the default browser and HTTP/HTTPS associations. It then fetches the brute force
 * protection data once.
 */
namespace PelvaZo.Services;

public partial class MWACService
{
    /// <summary>
    /// Subscribes to the events of the new web protection controller.
    /// </summary>
    private void Init()
    {
        _mwacController.StateChangedCallback += OnStateChangedCallback;
        _mwacController.StatusChangedCallback += OnStatusChangedCallback;
        _mwacController.ExclusionsUpdated += OnExclusionsUpdated;
        _mwacController.WebsiteBlockedCountCallback += OnWebsiteBlockedCountCallback;
        _mwacController.WebsiteBlockedNotificationCallbackV3 += OnWebsiteBlockedNotificationCallbackV3;
        _mwacController.PromptForActionCallback += OnPromptForActionCallback;
        _mwacController.BFPStateChangedCallback += OnBFPStateChangedCallback;
        _mwacController.BFPSettingsChangedCallback += OnBFPSettingsChangedCallback;
        _mwacController.BFPProtocolSettingsChangedCallback += OnBFPProtocolSettingsChangedCallback;
        _mwacController.RDPStateChangedCallback += OnRDPStateChangedCallback;
        _mwacController.DefaultBrowserChangedCallback += OnDefaultBrowserChangedCallback;
        _mwacController.DefaultHttpAssocChangedCallback += OnDefaultHttpAssocChangedCallback;
        _mwacController.DefaultHttpsAssocChangedCallback += OnDefaultHttpsAssocChangedCallback;
        // This runs only after every handler is attached. Calling Init again would attach each
        // handler a second time, so every event would be handled twice.
        GetBruteForceProtectionData();
    }
}
