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
    }
}
