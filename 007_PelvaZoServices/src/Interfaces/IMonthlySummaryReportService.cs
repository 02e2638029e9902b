using PelvaZo.Services.Dto.Models;
using System;
using System.Threading.Tasks;
namespace PelvaZo.Services.Interfaces
{
    public interface IMonthlySummaryReportService
    {
        /// <summary>
        /// Configures the MonthlySummaryReportService by subscribing to relevant events.
        /// This method should be invoked when the service begins managing monthly summary print requests.
        /// </summary>
        Task Configure();

        /// <summary>
        /// Indicates whether the monthly report is ready.
        /// </summary>
        bool MonthlyReportReady { get; }

        /// <summary>
        /// Event that is triggered when the monthly report readiness state changes.
        /// </summary>
        event Action<bool> MonthlyReportReadyChanged;

        /// <summary>
        /// Retrieves the monthly summary report for the previous month.
        /// </summary>
        /// <returns>A <see cref="MonthlySummaryReport"/> object containing details about the report for the previous month.</returns>
        MonthlySummaryReport GetPreviousMonthReport();

        /// <summary>
        /// Determines if the monthly summary report can be displayed based on scan data and the current date.
        /// </summary>
        /// <returns>True if the monthly summary report can be shown; otherwise, false.</returns>
        bool CanShowMonthlySummary();

        /// <summary>
        /// Gets or sets the source of the navigation. This is used to determine the source of the user's actions that triggered the summary page navigation.
        /// </summary>
        string PendingNavigationSource { get; set; }
    }
}
