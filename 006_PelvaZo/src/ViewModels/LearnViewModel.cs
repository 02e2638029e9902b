/*
 * Acts as a Prism region navigation target whose only state is the injected event aggregator. Its
 * navigation hooks do nothing, and returning true from IsNavigationTarget lets Prism reuse this
 * instance.
 */
using Prism.Mvvm;
using Prism.Regions;
using Prism.Events;

namespace PelvaZo.ViewModels
{
    public class LearnViewModel : BindableBase, INavigationAware
    {
        private IEventAggregator _eventAggregator;

        public LearnViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public void OnNavigatedTo(NavigationContext navigationContext){ }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext) { }
    }
}
