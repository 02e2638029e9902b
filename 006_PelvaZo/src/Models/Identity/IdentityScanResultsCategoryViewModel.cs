/*
 * Represents one selectable category in the scan results list, with its name and the number of
 * findings. The severity, selection state and UI automation id are set once at construction from
 * the name and count. After that they change only through their setters.
 */
using PelvaZo.Core.Identity;
using Prism.Mvvm;

namespace PelvaZo.Models.Identity;

public class IdentityScanResultsCategoryViewModel : BindableBase
{
    private IdentityScanResultCategoryName _name;
    public IdentityScanResultCategoryName Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    private int _count;
    public int Count
    {
        get => _count;
        set => SetProperty(ref _count, value);
    }

    private IdentityRiskSeverity _severity;
    public IdentityRiskSeverity Severity
    {
        get => _severity;
        set => SetProperty(ref _severity, value);
    }

    private bool _isSelected;
    public bool IsSelected
    {
        get => _isSelected;
        set => SetProperty(ref _isSelected, value);
    }

    private string _automationId;
    public string AutomationId
    {
        get => _automationId;
        set => SetProperty(ref _automationId, value);
    }

    public IdentityScanResultsCategoryViewModel(IdentityScanResultCategoryName name, int count)
    {
        _name = name;
        _count = count;
        // This must run after _name and _count are assigned, because it reads both of them.
        IntializeCategory();
    }

    private void IntializeCategory()
    {
        // The severity has only two outcomes: any count above zero gives High, and zero or a
        // negative count gives None.
        _severity = _count > 0 ? IdentityRiskSeverity.High : IdentityRiskSeverity.None;
        _isSelected = false;
        // The id is "listItem" followed by the enum's text. For example, a category value named
        // Passwords gives "listItem" + "Passwords".
        _automationId = $"listItem{Name}";
    }
}
