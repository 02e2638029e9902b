/*
 * Base for every personal information item found in a scan. It stores a category, a raw value and
 * an optional date. Subclasses override GetDisplayValue to build their own text, and the Value
 * getter returns that text.
 */
using PelvaZo.Core.Identity;
using Prism.Mvvm;
using System;

namespace PelvaZo.Models.Identity;

public class PersonalInformationItemViewModel : BindableBase
{
    private IdentityPersonalInformationCategory _category;
    public IdentityPersonalInformationCategory Category
    {
        get => _category;
        set => SetProperty(ref _category, value);
    }

    private string _value;
    public string Value
    {
        // Reads go through GetDisplayValue, not _value. In subclasses that override it, setting
        // Value stores _value but does not change what Value returns.
        get => GetDisplayValue();
        set => SetProperty(ref _value, value);
    }

    private DateTime? _date;
    public DateTime? Date
    {
        get => _date;
        set => SetProperty(ref _date, value);
    }

    public PersonalInformationItemViewModel(IdentityPersonalInformationCategory category, string value, DateTime? date)
    {
        _category = category;
        _value = value;
        _date = date;
    }

    /// <summary>
    /// The default returns the raw stored value unchanged.
    /// </summary>
    public virtual string GetDisplayValue()
    {
        return _value;
    }
}
