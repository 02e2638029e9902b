using System.Collections.ObjectModel;

namespace PelvaZo.Extensions;

/// <summary>
/// Fills a bound collection from a sequence; each item raises its own change notification.
/// </summary>
public static class ObservableCollectionExtensions
{
    public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
    {
        foreach (var item in items)
        {
            collection.Add(item);
        }
    }
}
