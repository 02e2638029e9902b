/*
 * Single entry point that applies the default settings configuration.
 */
namespace PelvaZo.Services.Interfaces;

public interface IDefaultSettingsConfigurationService
{
    void Configure();
}
