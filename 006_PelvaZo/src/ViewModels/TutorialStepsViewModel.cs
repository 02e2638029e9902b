/*
 * Runs a paged tutorial inside the secondary modal region. On navigation it reads the hideVPNStep
 * and isExperiment parameters, builds the standard or the experimental item list, derives step
 * indicator items from it, and shows the item at index TutorialStep. Next and Back move that index
 * by one and refresh Title, Description, Image, IsLastStep and the counter through
 * UpdateDisplayedContent. Next on the last step closes the modal and requests the dashboard, and
 * Back on the first step returns to the welcome view. Each step shown, and each close, is logged
 * to the analytics service as a one-based "stepN" string.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Events;
using PelvaZo.Models;
using PelvaZo.Navigation;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using System.Collections.Generic;
using System.Windows;

namespace PelvaZo.ViewModels
{
    public class TutorialStepsViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _eventAggregator;
        private DelegateCommand<string> _nextStepCommand;
        private DelegateCommand<string> _backCommand;
        private DelegateCommand<string> _closeCommand;
        private readonly IRegionManager _regionManager;
        private readonly IAmplitudeService _amplitudeService;
        /// <summary>
        /// Zero-based index into _tutorialItems that is read directly by UpdateDisplayedContent.
        /// Next never increments past the last item, because IsLastStep sends it to the close
        /// branch, and Back at 0 navigates away instead of decrementing.
        /// </summary>
        private int _tutorialStep;
        private string _title;
        private string _description;

        //Since we don't know the component at compile type, display the image as an object
        private object _image;
        /// <summary>
        /// Replaced in OnNavigatedTo before any content is shown or any command indexes into it.
        /// </summary>
        private List<TutorialItem> _tutorialItems = new List<TutorialItem>();
        private List<StepItem> _stepItems = new List<StepItem>();
        private int _stepCount;
        private bool _isLastStep;
        /// <summary>
        /// Only affects the standard list; the experimental list has no VPN step to hide.
        /// </summary>
        private bool _hideVPNStep;
        private bool _isExperiment;
        
        public TutorialStepsViewModel(IEventAggregator eventAggregator, IRegionManager regionManager, IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _regionManager = regionManager;
            _amplitudeService = amplitudeService;
        }

        public DelegateCommand<string> NextStepCommand
        {
            // The command is created on first access and the same instance is returned afterwards;
            // the other two commands follow the same pattern.
            get { return _nextStepCommand ?? (_nextStepCommand = new DelegateCommand<string>(OnNextStepCommand)); }
        }

        public DelegateCommand<string> BackCommand
        {
            get { return _backCommand ?? (_backCommand = new DelegateCommand<string>(OnBackCommand)); }
        }

        public DelegateCommand<string> CloseCommand
        {
            get { return _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand)); }
        }
        public bool KeepAlive => false;

        public string LastStepButtonText
        {
            // Depends on _isExperiment, which raises no change notification of its own, so
            // UpdateDisplayedContent raises this property explicitly.
            get { return TranslationService.GetValue(_isExperiment ? "GotIt" : "GoToDashboard"); }
        }

        public int TutorialStep
        {
            get => _tutorialStep;
            set => SetProperty(ref _tutorialStep, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public object Image
        {
            get => _image;
            set => SetProperty(ref _image, value);
        }

        public List<StepItem> StepItems
        {
            get => _stepItems;
            set => SetProperty(ref _stepItems, value);
        }

        public bool IsLastStep
        {
            get => _isLastStep;
            set => SetProperty(ref _isLastStep, value);
        }

        /// <summary>
        /// Computed, so changing TutorialStep or StepCount does not notify it;
        /// UpdateDisplayedContent raises it. Example: TutorialStep 2 with StepCount 5 gives "3 /
        /// 5".
        /// </summary>
        public string StepStatus => $"{TutorialStep + 1} / {StepCount}";

        public int StepCount
        {
            get => _stepCount;
            set => SetProperty(ref _stepCount, value);
        }


        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The null-conditional chain falls back to false when the context or its parameter
            // collection is null.
            _hideVPNStep = navigationContext?.Parameters?.GetValue<bool>("hideVPNStep") ?? false;
            _isExperiment = navigationContext?.Parameters?.GetValue<bool>("isExperiment") ?? false;
            // Sent before the items are built, using the current TutorialStep, which is 0 on a
            // newly constructed instance, so it logs "step1".
            SendStepTelemetry();
            _tutorialItems = _isExperiment ? CreateExperimentalTutorialItems() : CreateTutorialItems();
            // Creating the step items also sets StepCount, which StepStatus needs before
            // UpdateDisplayedContent raises it.
            StepItems = CreateStepItems(_tutorialItems);
            UpdateDisplayedContent();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

#region Commands
        private void OnNextStepCommand(string automationId)
        {
            // The close event is published before the dashboard navigation request, so the modal
            // is dismissed and then the main content changes.
            if (IsLastStep)
            {
                _eventAggregator
                    .GetEvent<CloseSecondaryModalEvent>()
                    .Publish();
                _eventAggregator.GetEvent<MainContentRegionNavigationRequested>()
                    .Publish(IMainContentRegionNavigationParams.Dashboard);
            }
            else
            {
                // Content is refreshed before telemetry so that the logged step is the one now on
                // screen.
                TutorialStep += 1;
                UpdateDisplayedContent();
                SendStepTelemetry();
            }
        }

        private void OnBackCommand(string automationId)
        {
            // Decrementing from 0 would make UpdateDisplayedContent index -1, so the first step
            // instead navigates the same modal region back to the welcome view.
            if (TutorialStep == 0)
            {
                _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "WelcomeTutorialView");
            }
            else
            {
                TutorialStep -= 1;
                UpdateDisplayedContent();
                SendStepTelemetry();
            }
        }

        private void OnCloseCommand(string automationId)
        {
            // Records the step the user was on when closing, one-based, then closes the modal
            // without any dashboard navigation.
            var properties = new AmplitudeEventProperties
            {
                Content = $"step{TutorialStep + 1}"
            };
            _amplitudeService.AddEvent("Close DashboardTutorial", properties);
            _eventAggregator
                .GetEvent<CloseSecondaryModalEvent>()
                .Publish();
        }

#endregion

        private void UpdateDisplayedContent()
        {
            // Throws if TutorialStep is outside 0..Count-1; the command logic keeps it in range.
            var t = _tutorialItems[TutorialStep];
            Title = t.Title;
            Description = t.Description;
            // The image is a WPF application resource looked up by key; it is null when
            // Application.Current or its resources are null.
            Image = Application.Current?.Resources?[t.ImageKey];
            // With 5 items, only index 4 is the last step; with 4 items (VPN step hidden), index 3
            // is.
            IsLastStep = (TutorialStep == (_tutorialItems.Count - 1));
            RaisePropertyChanged(nameof(StepStatus));
            RaisePropertyChanged(nameof(LastStepButtonText));
        }

        private List<TutorialItem> CreateTutorialItems()
        {
            var items = new List<TutorialItem>()
            {
                new TutorialItem()
                {
                    Title = TranslationService.GetValue("ScanTutorialTitle"),
                    Description = TranslationService.GetValue("ScanTutorialDesc"),
                    ImageKey = "RENROBEX.Images.Tutorial.Scanner"
                },
                new TutorialItem()
                {
                    Title = TranslationService.GetValue("RTPTutorialTitle"),
                    Description = TranslationService.GetValue("RTPTutorialDesc"),
                    ImageKey = "RENROBEX.Images.Tutorial.RTP"
                },
                new TutorialItem()
                {
                    Title = TranslationService.GetValue("TATutorialTitle"),
                    Description = TranslationService.GetValue("TATutorialDesc"),
                    ImageKey = "RENROBEX.Images.Tutorial.TrustedAdvisor"
                },
                new TutorialItem()
                {
                    Title = TranslationService.GetValue("ManageYourSubscription"),
                    Description = TranslationService.GetValue("ManageYourSubscriptionDesc"),
                    ImageKey = "RENROBEX.Images.Tutorial.MySubscription"
                },
            };
            
            // Inserting at index 3 places the VPN step fourth, just before the subscription step,
            // giving 5 items; when it is hidden the list has 4.
            if (! _hideVPNStep)
            {
                items.Insert(3, new TutorialItem()
                {
                    Title = TranslationService.GetValue("VPNTutorialTitle"),
                    Description = TranslationService.GetValue("VPNTutorialDesc"),
                    ImageKey = "RENROBEX.Images.Tutorial.VPN"
                });
            }

            return items;
        }

        private List<TutorialItem> CreateExperimentalTutorialItems()
        {
            return new List<TutorialItem>()
            {
                new TutorialItem()
                {
                    Title = TranslationService.GetValue("TutorialFirstStepTitle"),
                    Description = TranslationService.GetValue("TutorialFirstStepDescription"),
                    ImageKey = "RENROBEX.Images.Tutorial.FirstStep"
                },
                new TutorialItem()
                {
                    Title = TranslationService.GetValue("TutorialSecondStepTitle"),
                    Description = TranslationService.GetValue("TutorialSecondStepDescription"),
                    ImageKey = "RENROBEX.Images.Tutorial.SecondStep"
                },
                new TutorialItem()
                {
                    Title = TranslationService.GetValue("TutorialThirdStepTitle"),
                    Description = TranslationService.GetValue("TutorialThirdStepDescription"),
                    ImageKey = "RENROBEX.Images.Tutorial.ThirdStep"
                },
                new TutorialItem()
                {
                    Title = TranslationService.GetValue("TutorialFourthStepTitle"),
                    Description = TranslationService.GetValue("TutorialFourthStepDescription"),
                    ImageKey = "RENROBEX.Images.Tutorial.FourthStep"
                },
                new TutorialItem()
                {
                    Title = TranslationService.GetValue("TutorialFinalStepTitle"),
                    Description = TranslationService.GetValue("TutorialFinalStepDescription"),
                    ImageKey = "RENROBEX.Images.Tutorial.FinalStep"
                },
            };
        }

        /// <summary>
        /// Builds one indicator per tutorial item, with a zero-based Ordinal, a one-based
        /// DisplayNumber and first/last flags. It also sets StepCount as a side effect. For an
        /// empty list, lastStep is -1, the loop does not run, and StepCount becomes 0.
        /// </summary>
        private List<StepItem> CreateStepItems(List<TutorialItem> tutorialItems)
        {
            var lastStep = tutorialItems.Count - 1;
            var stepItems = new List<StepItem>();

            for (var i = 0; i <= lastStep; i++)
            {
                stepItems.Add(new StepItem()
                {
                    Ordinal = i,
                    DisplayNumber = i + 1,
                    IsFirst = (i == 0),
                    IsLast = (i == lastStep),
                });
            }
            StepCount = stepItems.Count;
            return stepItems;
        }
        
        /// <summary>
        /// Logs "Show DashboardTutorial" for the current step; for example, TutorialStep 3 is sent
        /// as "step4".
        /// </summary>
        private void SendStepTelemetry()
        {
            var properties = new AmplitudeEventProperties
            {
                Content = $"step{TutorialStep + 1}"
            };
            _amplitudeService.AddEvent("Show DashboardTutorial", properties);
        }
    }
}
