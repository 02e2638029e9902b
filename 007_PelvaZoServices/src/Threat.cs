namespace PelvaZo.Services
{
    /// <summary>
    /// One threat of a detection report: what was detected, by which rule, and the traces of the
    /// objects it was found in.
    /// </summary>
    public record Threat
    {
        public int ThreatID { get; set; }
        public string? ThreatName { get; set; }
        public int RuleId { get; set; }
        public string? RulesVersion { get; set; }
        public string? RuleString { get; set; }
        public string? SrcEngineComponent { get; set; }
        public string? DdsSigFileVersion { get; set; }
        public TraceInfo? MainTrace { get; set; }
        public TraceInfo[] LinkedTraces { get; set; } = [];
    }

    /// <summary>
    /// One object a threat was found in, and what was done with it.
    /// </summary>
    public record TraceInfo
    {
        public string? ObjectType { get; set; }
        public string? ObjectPath { get; set; }
        public string? ObjectMD5 { get; set; }
        public string? ObjectSha256 { get; set; }
        public string? ActionTaken { get; set; }
        public WebsiteData? WebsiteData { get; set; }
        public ExploitData? ExploitData { get; set; }
    }

    /// <summary>
    /// The connection of a blocked website detection.
    /// </summary>
    public record WebsiteData
    {
        public string? Url { get; set; }
        public string? Ip { get; set; }
        public int Port { get; set; }
        public bool IsInbound { get; set; }
        public MWACThreatCategory BlockType { get; set; }
    }

    /// <summary>
    /// The application and technique of a blocked exploit detection.
    /// </summary>
    public record ExploitData
    {
        public string? AppDisplayName { get; set; }
        public string? BlockedFileName { get; set; }
        public string? LayerText { get; set; }
        public string? ProtectionTechnique { get; set; }
        public string? Url { get; set; }
    }
}
