/*
 * Lists the data breaches from the cached identity scan and opens a breach's details in the info
 * modal. Each navigation stores the caller's navigationSource and refreshes the list. The details
 * request passes the breach and that source with ".buttonShowDetails" appended.
 */
using System.Collections.Generic;
using PelvaZo.Events;
using PelvaZo.Extensions;
using PelvaZo.Models.Identity;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels;

/// <summary>
/// The data breaches the last footprint scan found; a breach's details open in the info modal, as
/// in the first-scan flow.
/// </summary>
public class IdentityDataBreachesViewModel(IIdentityCacheService identityCacheService, IEventAggregator eventAggregator) : BindableBase, INavigationAware
{
    private DelegateCommand<DataBreachViewModel> _showDetailsCommand;
    /// <summary>
    /// Used to build the telemetry source. For example, "identity.tabBreaches" becomes
    /// "identity.tabBreaches.buttonShowDetails"; while it is null, the interpolated value is just
    /// ".buttonShowDetails".
    /// </summary>
    private string _navigationSource;

    public List<DataBreachViewModel> DataBreaches => identityCacheService.IdentityScanResults?.DataBreaches;

    public DelegateCommand<DataBreachViewModel> ShowDetailsCommand => _showDetailsCommand ??= new DelegateCommand<DataBreachViewModel>(dataBreach =>
        eventAggregator.GetEvent<DisplaySecondaryModalEvent>().Publish(SecondaryModalType.OmniscanInfoModal, new NavigationParameters
        {
            { "dataBreach", dataBreach },
            { "navigationSource", $"{_navigationSource}.buttonShowDetails" }
        }));

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _navigationSource = navigationContext.Parameters.GetValue<string>("navigationSource");
        RaisePropertyChanged(nameof(DataBreaches));
    }

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) { }
}
