namespace PelvaZo.Services.Enums
{
    /// <summary>
    /// Unknown is 0 and the default, before any change is seen.
    /// </summary>
    public enum ProtectionLayersStatus
    {
        Unknown,
        Changing,
        Changed,
        // The advisor card's name for the layers being switched after a licence change.
        Disabled = Changing,
    }
}
