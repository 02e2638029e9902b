namespace PelvaZo.Services.Dto.VPN;

using Prism.Mvvm;

/// <summary>
/// View model used in the location selection workflows.
/// First filter by country then pick specific city inside the country.
/// </summary>
public class DataModel : BindableBase
{
    /// <summary>
    /// Items start enabled, while IsSelected and IsCurrentLocation start false.
    /// </summary>
    private bool _isEnabled = true;
    private bool _isSelected;
    private bool _isCurrentLocation;

    public string Name { get; set; }
    public string Id { get; set; }

    /// <summary>
    /// SetProperty raises PropertyChanged only when the value changes, so bound views refresh on
    /// each toggle.
    /// </summary>
    public bool IsEnabled
    {
        get => _isEnabled;
        set => SetProperty(ref _isEnabled, value);
    }

    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    public bool IsCurrentLocation
    {
        get => _isCurrentLocation;
        set => SetProperty(ref _isCurrentLocation, value);
    }
}
