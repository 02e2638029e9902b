/*
 * Plain data records with public mutable fields that describe protected apps, detected exploits
 * and exploit notifications; no logic lives here.
 */
namespace PelvaZo.Services
{
    /// <summary>
    /// Record equality compares every public field here by value, Family included.
    /// </summary>
    public record ProtectedApp
    {
        public string Id;
        public string DisplayName;
        public string FileName;
        public Draberia.Protection.Interop._AeAppFamilyId Family;
        public bool Shielded;
        public bool Hidden;
        public bool UserApp;
    }

    public record DetectedExploit
    {
        public string Hash;
        public string Path;
    }

    public record ExploitNotificationDetails
    {
        public string ExploitId;
        public string Hash;
        public string Path;
    }
}
