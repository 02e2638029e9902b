/*
 * Declares storage for advisor history entries: adding one, querying with an optional predicate
 * expression, and removing the entries that match.
 */
using System;
using System.Collections.Generic;
using PelvaZo.Services.Dto.Models;
using System.Linq.Expressions;

namespace PelvaZo.Data.Repositories;

public interface IAdvisorRepository
{
    bool Add(AdvisorHistory advisorHistoryEntry);
    IEnumerable<AdvisorHistory> GetAdvisorHistory(Expression<Func<AdvisorHistory, bool>>? filter = null);
    bool RemoveAll(Expression<Func<AdvisorHistory, bool>>? filter = null);
}
