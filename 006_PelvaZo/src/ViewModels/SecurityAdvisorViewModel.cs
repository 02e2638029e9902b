using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Navigation;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The security advisor modal (PrimaryModalType.SecurityAdvisor). It opens its one tab, This PC,
/// in SecurityAdvisorTabContentRegion with the parameters it was opened with, and takes the tab
/// down again when the modal goes, so the next opening starts from the region's root.
/// </summary>
public class SecurityAdvisorViewModel(IEventAggregator eventAggregator, INavigationService navigationService) : INavigationAware
{
    private DelegateCommand? _closeCommand;

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(() => eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish());

    public void OnNavigatedTo(NavigationContext navigationContext) =>
        navigationService.TransitionToState(NavigationState.TrustedAdvisorThisPc, navigationContext.Parameters);

    public bool IsNavigationTarget(NavigationContext navigationContext) => true;

    public void OnNavigatedFrom(NavigationContext navigationContext) =>
        navigationService.TransitionToState(NavigationState.TrustedAdvisor);
}
