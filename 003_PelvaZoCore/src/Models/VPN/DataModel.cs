/*
 * The base for the VPN location models. Name and Id are plain properties. IsSelected and IsEnabled
 * raise change notifications through BindableBase.SetProperty, and items start unselected and
 * enabled.
 */
using Prism.Mvvm;

namespace PelvaZo.Core.Models.VPN;

public class DataModel : BindableBase
{
    public string? Name { get; set; }
    public string? Id { get; set; }

    private bool _isSelected = false;
    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    private bool _isEnabled = true;
    public bool IsEnabled
    {
        get => _isEnabled;
        set => SetProperty(ref _isEnabled, value);
    }
}
