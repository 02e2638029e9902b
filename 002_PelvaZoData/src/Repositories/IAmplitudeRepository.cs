/*
 * Declares storage for AmplitudeEvent records: adding one, reading matches as a sequence of pages
 * of the requested size, and removing matches.
 */
using System;
using System.Collections.Generic;
using PelvaZo.Services.Dto.Models;
using System.Linq.Expressions;

namespace PelvaZo.Data.Repositories;

public interface IAmplitudeRepository
{
    public bool Add(AmplitudeEvent amplitudeEvent);
    public IEnumerable<PagedResult<AmplitudeEvent>> GetAllPaged(int pageSize, Expression<Func<AmplitudeEvent, bool>>? filter = null);
    public bool RemoveAll(Expression<Func<AmplitudeEvent, bool>>? filter = null);
}
