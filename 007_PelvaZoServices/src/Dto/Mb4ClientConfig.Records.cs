/*
 * Records give each config usable defaults: application info and settings start as new objects,
 * strings start empty, and the security advisor stays null until assigned.
 */
namespace PelvaZo.Services.Dto;

public record Mb4ClientConfig
{
    public Mb4ApplicationInfo ApplicationInfo { get; set; } = new();
    public Mb4SecurityAdvisor? SecurityAdvisor { get; set; }
    public Mb4Settings Settings { get; set; } = new();
}

public record Mb4ApplicationInfo
{
    public int CountOnboardingSeen { get; set; }
    public bool EmailCollected { get; set; }
    public string LastExecutedOnVersion { get; set; } = string.Empty;
    public string Theme { get; set; } = string.Empty;
}
