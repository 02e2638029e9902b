/*
 * Drives a tabbed rule dialog. On arrival it sets the title from the "action" parameter and shows
 * the settings state for the current tab. Each tab change copies the incoming navigation
 * parameters, adds a "type" entry, and asks the navigation service for the standard or advanced
 * settings state. Closing publishes an event instead of navigating.
 */
using PelvaZo.Core.Enums;
using PelvaZo.Events;
using PelvaZo.Navigation;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using static PelvaZo.Enums.Enums;

namespace PelvaZo.ViewModels
{
    public class CustomizeRuleViewModel : BindableBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly INavigationService _navigationService;
        private DelegateCommand _closeCommand;
        private int _selectedTabIndex;
        private string _dialogTitle;

        public CustomizeRuleViewModel(IEventAggregator eventAggregator, INavigationService navigationService)
        {
            _eventAggregator = eventAggregator;
            _navigationService = navigationService;
        }

        public DelegateCommand CloseCommand =>
            _closeCommand ?? (_closeCommand = new DelegateCommand(ExecuteCloseCommand));
        public NavigationParameters NavParams { get; private set; }

        public string DialogTitle
        {
            get => _dialogTitle;
            set => SetProperty(ref _dialogTitle, value);
        }

        /// <summary>
        /// HandleTabNavigation runs after every set, even when SetProperty sees no change.
        /// NavParams must already be filled by OnNavigatedTo, because the copy loop reads its keys.
        /// </summary>
        public int SelectedTabIndex { get => _selectedTabIndex; set { SetProperty(ref _selectedTabIndex, value); HandleTabNavigation(); } }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            NavParams = navigationContext.Parameters;

            // If "action" is missing, DialogTitle keeps its earlier value. Any value other than
            // "edit" gives the create title.
            if (NavParams.TryGetValue<string>("action", out string actionValue))
            {

                if (actionValue == "edit")
                {
                    DialogTitle = TranslationService.GetValue("CustomizeRule");
                }
                else
                {
                    DialogTitle = TranslationService.GetValue("CreateRule");
                }
            }

            // Shows the state for the currently selected tab, so the inner view matches after each
            // arrival.
            HandleTabNavigation();
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation to this view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext) => true;
        public void OnNavigatedFrom(NavigationContext navigationContext) { }
        private void ExecuteCloseCommand() => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();

        private void HandleTabNavigation()
        {
            // Copies into a new parameter set, so the "type" entry added below never goes into
            // NavParams.
            NavigationParameters newParams = new NavigationParameters();
            foreach (string key in NavParams.Keys)
            {
                newParams.Add(key, NavParams[key]);
            }

            switch ((CustomizeRuleTab)SelectedTabIndex)
            {
                case CustomizeRuleTab.Settings:
                // Any index other than Advanced, including values outside the enum, falls back to
                // the standard settings state.
                default:
                    newParams.Add("type", "standard");
                    _navigationService.TransitionToState(NavigationState.CustomizeRuleSettings, newParams);
                    break;
                case CustomizeRuleTab.Advanced:
                    newParams.Add("type", "advanced");
                    _navigationService.TransitionToState(NavigationState.AdvancedCustomizeRuleSettings, newParams);
                    break;
            }
        }
    }
}
