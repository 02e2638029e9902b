/*
 * Loads and saves records and reports a maximum domain count.
 */
namespace PelvaZo.Services.Iris.Interfaces
{
    public interface IRingBuffer
    {
        void LoadRecords();
        int MaxDomainCount();
        void SaveRecords();
    }
}
