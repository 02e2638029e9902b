/*
 * Exposes a single Configure call and nothing else.
 */
namespace PelvaZo.Services.Interfaces
{
    public interface ILicenseTelemetryService
    {
        void Configure();
    }
}
