/*
 * Data collection permission, readable and settable, with a bool change event.
 */
namespace PelvaZo.Services.Interfaces;

public interface ICloudService
{
    event Action<bool> AllowDataCollectionChanged;
    bool AllowDataCollection { get; set; }
}
