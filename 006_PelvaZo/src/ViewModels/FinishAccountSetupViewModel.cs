/*
 * Drives an account setup step that shows the account owner's masked email and a set-up action.
 * Running the set-up command only flips EmailSent to true, which notifies the view through
 * SetProperty. Done and Skip both navigate the secondary modal region to ActivationResultView
 * without parameters, so either choice leads to the same next step. The navigation callbacks do
 * nothing, and KeepAlive false lets the region drop this view model once it is left.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Core.Interfaces;

namespace PelvaZo.ViewModels
{
    public class FinishAccountSetupViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly ILicenseService _licenseService;
        private readonly IOSFacilities _osFacilities;
        private DelegateCommand<string>? _setUpAccountCommand;
        private DelegateCommand<string>? _notReceivingEmailCommand;
        private DelegateCommand<string>? _resendEmailCommand;
        private DelegateCommand<string>? _doneCommand;
        private DelegateCommand<string>? _skipCommand;
        private bool _emailSent;

        public FinishAccountSetupViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, 
            ILicenseService licenseService, IOSFacilities osFacilities)
        {
            _eventAggregator = eventAggregator;
            _licenseService = licenseService;
            _regionManager = regionManager;
            _osFacilities = osFacilities;
        }

        public DelegateCommand<string> SetUpAccountCommand => _setUpAccountCommand ??= new DelegateCommand<string>(OnSetUpAccountCommand);

        public DelegateCommand<string> NotReceivingEmailCommand => _notReceivingEmailCommand ??= new DelegateCommand<string>(OnNotReceivingEmailCommand);

        public DelegateCommand<string> ResendEmailCommand => _resendEmailCommand ??= new DelegateCommand<string>(OnResendEmailCommand);

        public DelegateCommand<string> DoneCommand => _doneCommand ??= new DelegateCommand<string>(OnDoneCommand);

        public DelegateCommand<string> SkipCommand => _skipCommand ??= new DelegateCommand<string>(OnSkipCommand);

        public bool KeepAlive => false;

        /// <summary>
        /// Read from the license service on every get, with no change notification. It dereferences
        /// AccountOwnerData, so that data must be set before the view binds or the getter throws
        /// NullReferenceException.
        /// </summary>
        public string UserEmail => _licenseService.AccountOwnerData.MaskedEmail;

        /// <summary>
        /// SetProperty raises PropertyChanged only when the value actually changes; once true,
        /// nothing in this class sets it back to false.
        /// </summary>
        public bool EmailSent
        {
            get => _emailSent;
            set => SetProperty(ref _emailSent, value);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void OnSetUpAccountCommand(string automationId)
        {
            // The automationId argument is ignored by every command handler in this class.
            EmailSent = true;
        }

        private void OnNotReceivingEmailCommand(string automationId)
        {
        }

        private void OnResendEmailCommand(string automationId)
        {
        }

        private void OnDoneCommand(string automationId)
        {
            // Done and Skip send the same request, so they behave identically.
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "ActivationResultView");
        }

        private void OnSkipCommand(string automationId)
        {
            _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "ActivationResultView");
        }

    }
}
