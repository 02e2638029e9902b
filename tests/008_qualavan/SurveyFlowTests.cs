using System.Linq;
using System.Windows.Input;
using qualavan.Services;
using qualavan.ViewModels;
using Xunit;

namespace PelvaZo.Tests.Qualavan
{
    [Collection("qualavan")]
    public class SurveyFlowTests
    {
        private static MainViewModel StartSurvey(LicenseState state, bool autoRenewal = false)
        {
            LicenseService.Current.LicenseState = state;
            LicenseService.Current.AutoRenewal = autoRenewal;
            return new MainViewModel();
        }

        private static void Run(object viewModel, string command, object parameter = null)
            => ((ICommand)viewModel.GetType().GetProperty(command).GetValue(viewModel)).Execute(parameter);

        [Theory]
        [InlineData(LicenseState.Free, typeof(GotWhatINeededFreeViewModel), typeof(OtherFreeViewModel))]
        [InlineData(LicenseState.Trial, typeof(GotWhatINeededTrialViewModel), typeof(OtherTrialViewModel))]
        [InlineData(LicenseState.Paid, typeof(GotWhatINeededPaidViewModel), typeof(OtherPaidViewModel))]
        public void Each_reason_leads_to_its_screen_for_the_licence_and_back_returns_to_start(LicenseState state, System.Type gotWhatINeeded, System.Type other)
        {
            var main = StartSurvey(state);
            var start = Assert.IsType<StartViewModel>(main.CurrentViewModel);

            Assert.Equal(5, start.Options.Count);
            Assert.Equal("Other" + state, start.Options.Last().NavigationTarget);
            var expected = new System.Collections.Generic.Dictionary<string, System.Type>
            {
                ["TooManyNotifications"] = typeof(TooManyNotificationsViewModel),
                ["TooExpensive"] = typeof(TooExpensiveViewModel),
                ["DoesntWorkProperly"] = typeof(DoesntWorkProperlyViewModel),
                ["GotWhatINeeded" + state] = gotWhatINeeded,
                ["Other" + state] = other,
            };
            Assert.Equal(expected.Keys.OrderBy(k => k), start.Options.Select(o => o.NavigationTarget).OrderBy(k => k));

            foreach (var option in start.Options)
            {
                start.SelectOptionCommand.Execute(option);
                Assert.IsType(expected[option.NavigationTarget], main.CurrentViewModel);
                Assert.Equal(option.NavigationTarget, TelemetryService.Current.SelectedOption);

                Run(main.CurrentViewModel, "BackCommand");
                Assert.Same(start, main.CurrentViewModel);
            }
        }

        [Fact]
        public void Skipping_goes_to_the_other_screen_and_a_key_without_screen_falls_back_to_start()
        {
            var main = StartSurvey(LicenseState.Trial);
            var start = (StartViewModel)main.CurrentViewModel;
            start.SkipThisStepCommand.Execute(null);
            Assert.IsType<OtherTrialViewModel>(main.CurrentViewModel);
            Assert.True(TelemetryService.Current.IsSkipFlow);

            // Uninitialized builds "GotWhatINeededUninitialized", which no screen has.
            main = StartSurvey(LicenseState.Uninitialized);
            start = (StartViewModel)main.CurrentViewModel;
            start.SelectOptionCommand.Execute(start.Options.Single(o => o.NavigationTarget == "GotWhatINeededUninitialized"));
            Assert.Same(start, main.CurrentViewModel);
        }

        [Theory]
        [InlineData(LicenseState.Free, typeof(TooExpensiveDiscountViewModel))]
        [InlineData(LicenseState.Trial, typeof(TooExpensiveDiscountViewModel))]
        [InlineData(LicenseState.Paid, typeof(FeedbackViewModel))]
        public void Too_expensive_offers_the_discount_only_before_paying(LicenseState state, System.Type next)
        {
            var main = StartSurvey(state);
            var start = (StartViewModel)main.CurrentViewModel;
            start.SelectOptionCommand.Execute(start.Options.Single(o => o.NavigationTarget == "TooExpensive"));
            Run(main.CurrentViewModel, "NextCommand");
            Assert.IsType(next, main.CurrentViewModel);
        }

        [Fact]
        public void Too_expensive_texts_follow_licence_and_auto_renewal()
        {
            var main = StartSurvey(LicenseState.Paid, autoRenewal: true);
            var start = (StartViewModel)main.CurrentViewModel;
            start.SelectOptionCommand.Execute(start.Options.Single(o => o.NavigationTarget == "TooExpensive"));
            var screen = (TooExpensiveViewModel)main.CurrentViewModel;
            Assert.Equal("Manage subscription", screen.PrimaryActionButtonText);

            LicenseService.Current.AutoRenewal = false;
            Assert.Equal("Keep Draberia", screen.PrimaryActionButtonText);
            LicenseService.Current.LicenseState = LicenseState.Trial;
            Assert.Equal("Continue with free version", screen.PrimaryActionButtonText);
        }

        [Fact]
        public void Feedback_after_other_asks_for_the_reason_and_submitting_records_it()
        {
            var main = StartSurvey(LicenseState.Free);
            var start = (StartViewModel)main.CurrentViewModel;
            start.SelectOptionCommand.Execute(start.Options.Last());
            Run(main.CurrentViewModel, "NextCommand");

            var feedback = Assert.IsType<FeedbackViewModel>(main.CurrentViewModel);
            Assert.Equal("One last step. What's making you leave?", feedback.Heading);
            feedback.FeedbackText = "too slow";
            feedback.SubmitCommand.Execute(null);

            Assert.IsType<LastRetentionViewModel>(main.CurrentViewModel);
            Assert.Equal("too slow", TelemetryService.Current.FeedbackText);

            start.SelectOptionCommand.Execute(start.Options.First(o => o.NavigationTarget == "TooManyNotifications"));
            Run(main.CurrentViewModel, "NextCommand");
            Assert.Equal("One last thing before you go", ((FeedbackViewModel)main.CurrentViewModel).Heading);
        }

        [Theory]
        [InlineData(0, "You have no days left in your free trial")]
        [InlineData(1, "You still have 1 day left in your free trial")]
        [InlineData(5, "You still have 5 days left in your free trial")]
        public void Trial_heading_counts_the_days_left(int days, string expected)
        {
            Assert.Equal(expected, OtherTrialViewModel.ComputeTitle(days));
        }
    }
}
