/*
 * View model for a secondary modal whose only action is closing. CloseCommand publishes
 * CloseSecondaryModalEvent and leaves the actual dismissal to subscribers.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using PelvaZo.Events;

namespace PelvaZo.ViewModels.SecondaryModals
{
    internal class TrustedAdvisorStatusDescriptionViewModel : BindableBase
    {
        private DelegateCommand<string>? _closeCommand;
        private readonly IEventAggregator _eventAggregator;

        public TrustedAdvisorStatusDescriptionViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public DelegateCommand<string> CloseCommand => _closeCommand ?? (_closeCommand = new DelegateCommand<string>(ExecuteCloseCommand));

        /// <summary>
        /// The command parameter is ignored, so any value, including null, closes the modal.
        /// </summary>
        private void ExecuteCloseCommand(string? obj)
        {
            _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        }


    }
}
