using PelvaZo.Services.Dto.Models;

namespace PelvaZo.Data.Repositories;

/// <summary>Repository for <see cref="StatisticalTelemetryCumulativeValues" />.</summary>
public interface IStatisticalTelemetryCumulativeValuesRepository
{
	/// <summary>Updates the cumulative values for all sources.</summary>
	/// <param name="newValues">The new cumulative values.</param>
	/// <returns> true on success, false on failure</returns>
	bool Update(StatisticalTelemetryCumulativeValues newValues);

	/// <summary>Gets the statistical telemetry cumulative values.</summary>
	/// <returns>On success, The cumulative values, if the database cannot be accessed returns null.</returns>
	StatisticalTelemetryCumulativeValues? GetStatisticalTelemetryCumulativeValues();

	/// <summary>If database is empty create a default entry.</summary>
	/// <returns>Return false only on failed to write.</returns>
	bool CreateDefaultEntryIfNeeded();
}
