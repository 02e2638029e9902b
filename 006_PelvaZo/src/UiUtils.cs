using Draberia.Protection.Interop;
using PelvaZo.Core.Enums;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using static PelvaZo.Enums.Enums;

namespace PelvaZo;

/// <summary>
/// The combined real-time protection state a card shows: its color and its translated text.
/// </summary>
public record RtpStatus(StatusColor Color, string Text);

/// <summary>
/// Texts the views show for durations, scan phases and the real-time protection state.
/// </summary>
public static class UiUtils
{
    /// <summary>
    /// A duration as days, hours, minutes and seconds in the "FormatDHMS" text.
    /// </summary>
    public static string FromMillisecondsToDHMSFormatStr(long milliseconds)
    {
        var time = TimeSpan.FromMilliseconds(milliseconds);
        return string.Format(TranslationService.GetValue("FormatDHMS") ?? "{0}d {1}h {2}m {3}s",
            time.Days, time.Hours, time.Minutes, time.Seconds);
    }

    /// <summary>
    /// A snooze option such as "2 Hour(s)".
    /// </summary>
    public static string GetDurationTypeTranslatedString(KeyValuePair<int, DurationType> duration) =>
        $"{duration.Key} {TranslationService.GetValue(duration.Value.ToString())}";

    /// <summary>
    /// The step of a running scan, grouped as the scan progress page groups the phases.
    /// </summary>
    public static string ToLocalizedScanPhaseString(_ScanPhase scanPhase) =>
        TranslationService.GetValue(scanPhase switch
        {
            _ScanPhase.SpPhaseUpdate or _ScanPhase.SpPhasePreScan => "CheckingForUpdates",
            _ScanPhase.SpPhaseRootkit => "ScanningRootkits",
            _ScanPhase.SpPhaseMemory => "ScanningMemory",
            _ScanPhase.SpPhaseStartup or _ScanPhase.SpPhasePostScan => "ScanningStartupItems",
            _ => "ScanningFileSystem",
        });

    /// <summary>
    /// All layers on is "On", all off (or no premium features) is "Off", a mix is reported as
    /// partly disabled. Exploit protection is left out when the customization hides it.
    /// </summary>
    public static RtpStatus GetRtpUiStatus(ILicenseService licenseService, IRTPService rtpService, IARWService arwService,
        IMWACService mwacService, IAEService aeService, bool hideAntiExploit)
    {
        var layers = new List<bool> { rtpService.IsProtectionEnabled, mwacService.IsProtectionEnabled, arwService.IsProtectionEnabled };
        if (!hideAntiExploit)
        {
            layers.Add(aeService.IsProtectionEnabled);
        }

        var enabled = layers.Count(on => on);
        if (!licenseService.HasPremiumFeatures || enabled == 0)
        {
            return new RtpStatus(StatusColor.Error, TranslationService.GetValue("Off"));
        }

        return enabled == layers.Count
            ? new RtpStatus(StatusColor.Success, TranslationService.GetValue("On"))
            : new RtpStatus(StatusColor.Info, TranslationService.GetValue("OneOrMoreRTPLayersDisabled"));
    }
}
