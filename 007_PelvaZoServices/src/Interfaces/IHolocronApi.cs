/*
 * Sends a GraphQL query with optional typed variables and returns a typed response that may be
 * null.
 */
using System.Threading;
using System.Threading.Tasks;
using PelvaZo.Services.Dto.Holocron;

namespace PelvaZo.Services.Interfaces
{
    public interface IHolocronApi
    {
        /// <summary>
        /// Variables default to null and both authorization flags default to true. TVariables must
        /// derive from Variables and have a parameterless constructor.
        /// </summary>
        Task<Response<TData>?> DoRequestAsync<TData, TVariables>(string graphQlQuery,
            TVariables? variables = null,
            bool userAuthorization = true,
            bool deviceAuthorization = true,
            CancellationToken cancellationToken = default)
            where TData : class
            where TVariables : Variables, new();
    }
}
