/*
 * Fingerprint parts for Sentry grouping; DefaultGrouping is Sentry's placeholder for its normal
 * grouping.
 */
namespace PelvaZo.Core;

public static class SentryFingerprint
{
    public const string DefaultGrouping = "{{ default }}";
    public const string Win32 = "Win32";
    public const string HRESULT = "HRESULT";

    public const string ControllerId = "ControllerId";
}
