/*
 * Backs the ScamGuard welcome screen with two commands. One moves the shared ScamGuard content
 * region to the chat view and records in the settings that the welcome screen is completed. The
 * other opens the privacy policy page through the OS facilities service. The parent ScamGuard view
 * model reads that flag on its next activation and goes straight to chat. Its navigation callbacks
 * do nothing.
 */
#nullable enable
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;

namespace PelvaZo.ViewModels
{
    public class ScamGuardWelcomeViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IRegionManager _regionManager;
        private readonly ICymeTro _cymeTro;
        private readonly IOSFacilities _osFacilities;

        private DelegateCommand<string>? _askMeAnythingCommand;
        private DelegateCommand<string>? _howDoWeUseYourDataCommand;

        public ScamGuardWelcomeViewModel(IRegionManager regionManager, ICymeTro cymeTro, IOSFacilities osFacilities)
        {
            _regionManager = regionManager;
            _cymeTro = cymeTro;
            _osFacilities = osFacilities;
        }

        /// <summary>
        /// Commands are built on first read and cached, so bindings share one instance; the
        /// automation id passed in is ignored by both handlers.
        /// </summary>
        public DelegateCommand<string> AskMeAnythingCommand => _askMeAnythingCommand ??= new DelegateCommand<string>(ExecuteAskMeAnythingCommand);
        public DelegateCommand<string> HowDoWeUseYourDataCommand => _howDoWeUseYourDataCommand ??= new DelegateCommand<string>(ExecuteHowDoWeUseYourDataCommand);

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        private void ExecuteAskMeAnythingCommand(string automationId)
        {
            _regionManager.RequestNavigate("ScamGuardContentRegion", nameof(Views.ScamGuardChatView));
            // Once this is saved, ScamGuardViewModel picks the chat view directly on every later
            // visit.
            _cymeTro.AddOrUpdate<ApplicationSettings>(m => m.ScamGuardWelcomeScreenCompleted = true);
        }

        private void ExecuteHowDoWeUseYourDataCommand(string automationId)
        {
            _osFacilities.OpenUrl(new Uri("https://links.example/support/privacy_policy"));
        }

        public bool KeepAlive => false;
    }
}
