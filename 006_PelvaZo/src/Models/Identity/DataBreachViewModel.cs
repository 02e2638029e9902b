/*
 * Holds the details of one data breach for display. The constructor copies name, date, description
 * and source from the breach record, and takes the severity from its personal-data part. The logo
 * and the list of personal information items are passed in separately. PiiCategories is derived
 * from that item list.
 */
using PelvaZo.Core.Identity;
using PelvaZo.Services.Dto.Identity;
using Prism.Mvvm;
using System;
using System.Collections.Generic;

namespace PelvaZo.Models.Identity;

public class DataBreachViewModel : BindableBase
{
    private string _name;
    public string Name
    {
        get => _name;
        set => SetProperty(ref _name, value);
    }

    private DateTime? _date;
    public DateTime? Date
    {
        get => _date;
        set => SetProperty(ref _date, value);
    }

    private string _description;
    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    private string _source;
    public string Source
    {
        get => _source;
        set => SetProperty(ref _source, value);
    }

    private object _logo;
    public object Logo
    {
        get => _logo;
        set => SetProperty(ref _logo, value);
    }

    private string _severity;
    public string Severity
    {
        get => _severity;
        set => SetProperty(ref _severity, value);
    }

    private List<PersonalInformationItemViewModel> _piis;
    public List<PersonalInformationItemViewModel> Piis
    {
        get => _piis;
        set => SetProperty(ref _piis, value);
    }

    /// <summary>
    /// The categories are rebuilt from Piis on every read, one per item and in the same order.
    /// Because this property has no backing field, replacing Piis raises a notification for Piis
    /// only, not for PiiCategories.
    /// </summary>
    public List<IdentityPersonalInformationCategory> PiiCategories => Piis.ConvertAll(p => p.Category);

    /// <summary>
    /// The fields are assigned directly, so construction raises no change notifications. The breach
    /// passed in must have both its DataBreach and Piis parts set.
    /// </summary>
    public DataBreachViewModel(Breach breach, object logo, List<PersonalInformationItemViewModel> piis)
    {
        _name = breach.DataBreach.Name;
        _date = breach.DataBreach.Date;
        _description = breach.DataBreach.Description;
        _source = breach.DataBreach.Source;
        _logo = logo;
        _severity = breach.Piis.Severity;
        _piis = piis;
    }
}
