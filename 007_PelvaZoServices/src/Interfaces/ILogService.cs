/*
 * Forwards one LogEventDetails record to the controller and returns nothing.
 */
namespace PelvaZo.Services.Interfaces
{
    public interface ILogService
    {
        void LogToController(LogEventDetails logEvent);
    }
}
