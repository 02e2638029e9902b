/*
 * Declares a synchronous allow-list backup of data of any type to a path, and an asynchronous
 * restore from a path.
 */
using System.Threading.Tasks;

namespace PelvaZo.Interfaces
{
    public interface IAllowListService
    {
        public BackupResult BackupAllowList<T>(string filePath, T data);
        public Task<RestoreResult> RestoreAllowListAsync(string filePath);
    }
}
