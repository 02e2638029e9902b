using System.Collections.Generic;
using PelvaZo.Core.Enums;
using Prism.Mvvm;

namespace PelvaZo.Models;

/// <summary>
/// One row of the allow list: a location excluded by one or more protection components.
/// ControllerTypes maps each component that holds the exclusion to the ID it has there. The row
/// is also what an allow-list backup file holds.
/// </summary>
public class AllowListItem : BindableBase
{
    private string _location;
    private CommonExclusionType _type;
    private bool _editMode;

    public string ID { get; set; }

    public string Location
    {
        get => _location;
        set => SetProperty(ref _location, value);
    }

    public CommonExclusionType Type
    {
        get => _type;
        set => SetProperty(ref _type, value);
    }

    /// <summary>
    /// The file hash of a hash exclusion; empty for the other types.
    /// </summary>
    public string Hash { get; set; }

    public Dictionary<ProtectionControllerType, string> ControllerTypes { get; set; } = new();

    /// <summary>
    /// Set while the row is open in its edit dialog.
    /// </summary>
    public bool EditMode
    {
        get => _editMode;
        set => SetProperty(ref _editMode, value);
    }
}
