using Draberia.Protection.Interop;

namespace PelvaZo.Services;

/// <summary>
/// Details of the Real Time Protection threat. It is used by:
/// <see cref="IServiceListener.RtpObjectDetected"/>,
/// <see cref="IServiceListener.RtpObjectDetectedFromMessage"/>,
/// <see cref="IServiceListener.RtpObjectBlocked"/>,
/// <see cref="IServiceListener.RtpObjectCleaned"/>,
/// <see cref="IServiceListener.RtpObjectAllowed"/>.
/// </summary>
public record RTPThreatDetails
{
    public string DetectionId;
    public int ThreatId;
    public string ThreatName;
    public int RuleId;
    public string ObjectName;
};

/// <summary>
/// Details of the Real Time Protection threat. Contains additional details
/// that takes more effort to retrieve.
/// </summary>
public record RTPThreatDetailsV2 : RTPThreatDetails
{
    /// <summary>
    /// Equality includes the runtime type, so a V2 record never equals a base RTPThreatDetails with
    /// the same values.
    /// </summary>
    public _RTPDetectedThreatType ThreatType;
    public string EventParameters;
};

public record RTPActionPromptedDetails
{
    public uint MessageId;
    public int ThreatId;
    public string ThreatName;
    public int RuleId;
    public string ObjectName;
};

public record RTPActionPromptedDetailsV2 : RTPActionPromptedDetails
{
    /// <summary>
    /// Declares a second field that hides the inherited one; reads through a
    /// RTPActionPromptedDetails reference get the base uint field.
    /// </summary>
    public ulong MessageId; // Overide 32bit MessageId from 'Details' struct.
    public _RTPDetectedThreatType ThreatType;
    public _RTPPromptOptions PromptOptions;
    public string EventParameters;
};
