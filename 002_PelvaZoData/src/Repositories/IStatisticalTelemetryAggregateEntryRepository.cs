/*
 * Declares storage for statistical telemetry aggregate entries: reading them, removing those that
 * match an optional predicate, and an update that takes new entries to add plus a deletion cutoff
 * date.
 */
using System;
using System.Collections.Generic;
using PelvaZo.Services.Dto.Models;
using System.Linq.Expressions;

namespace PelvaZo.Data.Repositories;
public interface IStatisticalTelemetryAggregateEntryRepository
{
    bool UpdateEntries(List<StatisticalTelemetryAggregateEntry> entriesToAdd, DateOnly deleteBeforeDate);
    IEnumerable<StatisticalTelemetryAggregateEntry> GetStatisticalTelemetryAggregateEntries();
    bool RemoveAggregateEntries(Expression<Func<StatisticalTelemetryAggregateEntry, bool>>? filter = null);
}
