using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The notice shown for a result category in which the scan found nothing: its header,
/// description and details come with the navigation.
/// </summary>
public class IdentityCategoryResultsNotFoundViewModel : BindableBase, INavigationAware
{
    private string _header;
    private string _description;
    private string _details;

    public string Header
    {
        get => _header;
        set => SetProperty(ref _header, value);
    }

    public string Description
    {
        get => _description;
        set => SetProperty(ref _description, value);
    }

    public string Details
    {
        get => _details;
        set => SetProperty(ref _details, value);
    }

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        Header = navigationContext.Parameters.GetValue<string>("header");
        Description = navigationContext.Parameters.GetValue<string>("description");
        Details = navigationContext.Parameters.GetValue<string>("details");
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) { }
}
