/*
 * Runs the one-time activation code screen. On arrival it asks the license service for a code, and
 * the service's response event either shows the code with a countdown to its expiry or shows an
 * error dialog that returns to SelectOSView. The countdown updates ProgressSeconds and
 * ProgressPercentage once a second and marks the code expired at zero. Requesting a new code
 * cancels the running countdown through the shared CancellationTokenSource. IsGenerating disables
 * the Done, Copy and Generate commands while a request is in flight. Done closes the modal like
 * Close and then asks the license service to check.
 */
using System;
using System.Threading;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using System.Windows;
using Prism.Services.Dialogs;
using System.Globalization;
using System.Threading.Tasks;

namespace PelvaZo.ViewModels
{
    public class GenerateMBCodeViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private string? _navigationSource;
        private readonly IEventAggregator _eventAggregator;
        private readonly IRegionManager _regionManager;
        private readonly IDialogService _dialogService;
        private readonly ILicenseService _licenseService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly ILogger _logger;
        private DelegateCommand<string>? _closeCommand;
        private DelegateCommand<string>? _doneCommand;
        private DelegateCommand<string>? _copyCodeCommand;
        private DelegateCommand<string>? _generateNewCodeCommand;
        private string? _mbCode;
        private bool _codeExpired;
        private bool _isGenerating;
        private TimeSpan _progressSeconds;
        private double _progressPercentage;
        private TimeSpan _timeout;
        /// <summary>
        /// Replaced for every new code so that each countdown loop owns its own token; cancelling
        /// the old one stops only the old loop.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new();
        /// <summary>
        /// Captured when the view model is created. The response handler and the countdown use Send
        /// on it to update bound properties synchronously on that context.
        /// </summary>
        private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;
        private readonly string? _rootTelemetry = "activateMbCode";

        public GenerateMBCodeViewModel(IEventAggregator eventAggregator,
            IDialogService dialogService,
            IRegionManager regionManager,
            ILicenseService licenseService,
            ILoggerFactory loggerFactory,
            IAmplitudeService amplitudeService)
        {
            _eventAggregator = eventAggregator;
            _licenseService = licenseService;
            _regionManager = regionManager;
            _dialogService = dialogService;
            _amplitudeService = amplitudeService;
            _logger = loggerFactory.CreateLogger<GenerateMBCodeViewModel>();
            // The response handler is attached at construction and detached in OnNavigatedFrom.
            _licenseService.MBCodeGenerationResponse += OnMBCodeGenerationResponse;
        }
        public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(OnCloseCommand);

        /// <summary>
        /// Done and GenerateNewCode share CanExecute, while Copy uses CanExecuteCopyCode; both are
        /// computed properties.
        /// </summary>
        public DelegateCommand<string> DoneCommand => _doneCommand ??= new DelegateCommand<string>(OnDoneCommand).ObservesCanExecute(() => CanExecute);

        public DelegateCommand<string> CopyCodeCommand => _copyCodeCommand ??= new DelegateCommand<string>(OnCopyCodeCommand).ObservesCanExecute(() => CanExecuteCopyCode);

        public DelegateCommand<string> GenerateNewCodeCommand => _generateNewCodeCommand ??= new DelegateCommand<string>(OnGenerateNewCodeCommand).ObservesCanExecute(() => CanExecute);

        public bool KeepAlive => false;

        public string? MBCode
        {
            get => _mbCode;
            set => SetProperty(ref _mbCode, value);
        }

        public bool CodeExpired
        {
            get => _codeExpired;
            set => SetProperty(ref _codeExpired, value);
        }

        public bool IsGenerating
        {
            get => _isGenerating;
            set
            {
                // CanExecute and CanExecuteCopyCode are computed and raise no PropertyChanged of
                // their own, so ObservesCanExecute cannot see them change. These explicit calls
                // make the buttons re-query after every assignment.
                SetProperty(ref _isGenerating, value);
                DoneCommand?.RaiseCanExecuteChanged();
                CopyCodeCommand?.RaiseCanExecuteChanged();
                GenerateNewCodeCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Copy is allowed only after a code has arrived and before it expires. ProgressSeconds is
        /// set to the full timeout on success and reaches zero when the countdown ends; for
        /// example, 75 s left enables copying and 0 s disables it.
        /// </summary>
        public bool CanExecuteCopyCode => IsGenerating ? false : ProgressSeconds.TotalSeconds > 0;

        public bool CanExecute => IsGenerating ? false : true;

        public TimeSpan ProgressSeconds
        {
            get => _progressSeconds;
            set => SetProperty(ref _progressSeconds, value);
        }

        public double ProgressPercentage
        {
            get => _progressPercentage;
            set => SetProperty(ref _progressPercentage, value);
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _navigationSource = navigationContext.Parameters?.GetValue<string>("navigationSource");
            _amplitudeService.AddEvent("Show InAppDialog", new AmplitudeEventProperties
            {
                Source = _navigationSource,
                Content = _rootTelemetry,
            });

            // Set before the request so the three commands stay disabled until the response
            // handler clears it.
            IsGenerating = true;
            _licenseService.GenerateOneTimeCode();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _licenseService.MBCodeGenerationResponse -= OnMBCodeGenerationResponse;
        }

        private void OnCloseCommand(string automationId)
        {
            _amplitudeService.AddEvent("Close InAppDialog", new AmplitudeEventProperties
            {
                Content = _rootTelemetry,
                Source = automationId
            });
            var closeModalEvent = _eventAggregator.GetEvent<CloseSecondaryModalEvent>();
            closeModalEvent.Publish();
        }

        private void OnDoneCommand(string automationId)
        {
            // Done reuses the close path, so its telemetry and the modal close happen before the
            // license check starts.
            OnCloseCommand(automationId);
            _licenseService.Check();
        }

        private void OnCopyCodeCommand(string automationId)
        {
            // Copies the displayed text, including its MB- prefix.
            Clipboard.SetText(MBCode);
        }

        private void OnGenerateNewCodeCommand(string automationId)
        {
            // Disables the commands and clears the expired state before asking for a code.
            IsGenerating = true;
            CodeExpired = false;
            // The cancel must come before the replacement because the running HandleProgressAsync
            // holds the old token. Without it, both loops would keep decrementing the shared
            // progress properties.
            _cancellationTokenSource.Cancel();
            _cancellationTokenSource = new CancellationTokenSource();
            _licenseService.GenerateOneTimeCode();
        }

        /// <summary>
        /// As an async void event handler it returns to the raising code at the first await, so the
        /// caller is not held for the whole countdown.
        /// </summary>
        private async void OnMBCodeGenerationResponse(MBCodeData responseData)
        {
            if (responseData.ReturnCode == Draberia.Protection.Interop._ReturnCode.OK)
            {
                MBCode = "MB-" + responseData.MBCode;

                // Fallback used when ExpirationTime cannot be parsed.
                double progressBarCompletionInSeconds = 75;

                if (DateTime.TryParse(responseData.ExpirationTime,
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out var timeResult))
                {
                    // Remaining time against the local clock, rounded up: an expiry 74.2 s away
                    // gives 75. An expiry already past gives zero or a negative count, so the
                    // countdown loop is skipped and the code is marked expired at once.
                    var timeSpan = timeResult - DateTime.Now;
                    progressBarCompletionInSeconds = Math.Ceiling(timeSpan.TotalSeconds);
                }
                else
                {
                    _logger.Warning("The one time code expiration time could not be read. Defaulting to 75 seconds timeout.");
                }

                _timeout = TimeSpan.FromSeconds(progressBarCompletionInSeconds);
                // ProgressSeconds starts at the full timeout and ProgressPercentage at zero before
                // IsGenerating is cleared, so when the commands re-query, copying is already
                // allowed.
                ProgressSeconds = _timeout;
                ProgressPercentage = 0;
                IsGenerating = false;

                // The token is read now, so a later OnGenerateNewCodeCommand cancels exactly this
                // countdown.
                await HandleProgressAsync(progressBarCompletionInSeconds, progressBarCompletionInSeconds, _cancellationTokenSource.Token);
            }
            else
            {
                _logger.Warning($"GenerateOneTimeCode failed and returned code {responseData.ReturnCode}.");
                var dialogParameters = new DialogParameters
                {
                    {"header", TranslationService.GetValue("MBCodeError")},
                    {"body", $"{TranslationService.GetValue("MBCodeGenerateError")}" +
                    $"\n\n{ TranslationService.GetValue("ErrorCode")}: {responseData.ReturnCode}" },
                    {"buttonTextPrimary", TranslationService.GetValue("Ok")},
                    {"buttonResultPrimary", ButtonResult.OK},
                    {"title", TranslationService.GetValue("MBCodeError")},
                    {"height", 220},
                    {"width", 430},
                    {"showSecondaryButton", false },
                    {"automationID", "dialogMBCodeError"}
                };

                // The dialog is shown through the captured context. Whatever button closes it, the
                // callback moves the secondary modal region to SelectOSView.
                _uiContext.Send(x => _dialogService.ShowDialog("SimpleDialog", dialogParameters, r =>
                {
                    _regionManager.RequestNavigate("MainWindowSecondaryModalRegion", "SelectOSView");
                    return;
                }), null);
            }
        }

        private async Task HandleProgressAsync(double secondsUntilExpire, double currentSecond, CancellationToken cancellationToken)
        {
            bool isCancelled = false;
            // Each tick adds an equal share. With 75 seconds that is 100 / 75 ≈ 1.33 percent per
            // tick, about 100 after 75 ticks; the final block then sets exactly 100 to absorb
            // rounding.
            var percentagePerSecond = 100 / secondsUntilExpire;

            // The count starts from the whole seconds of secondsUntilExpire, truncated, and
            // replaces the currentSecond argument. Callers pass a rounded-up value, so truncation
            // changes nothing there.
            currentSecond = (int)secondsUntilExpire;

            try
            {
                while (!cancellationToken.IsCancellationRequested && currentSecond > 0)
                {
                    // A cancelled token makes Task.Delay throw TaskCanceledException, which ends
                    // the loop in the middle of the wait rather than after the next tick.
                    await Task.Delay(TimeSpan.FromSeconds(1), cancellationToken);
                    currentSecond--;
                    _uiContext.Send(x =>
                    {
                        ProgressSeconds = TimeSpan.FromSeconds(currentSecond);
                        ProgressPercentage += percentagePerSecond;
                    }, null);

                }
            }
            catch (TaskCanceledException)
            {
                isCancelled = true;//Cancelled when trying to generate a new code
            }

            // When the wait was cancelled this block is skipped, so the state set up for the new
            // code is not overwritten. Otherwise the code is shown as expired with the bar full.
            if (!isCancelled)
            {
                _uiContext.Send(x =>
                {
                    ProgressPercentage = 100;
                    ProgressSeconds = TimeSpan.Zero;
                    // The commands re-query because ProgressSeconds is now zero, which turns
                    // CanExecuteCopyCode false. GenerateNewCode is not raised because CanExecute
                    // did not change.
                    DoneCommand?.RaiseCanExecuteChanged();
                    CopyCodeCommand?.RaiseCanExecuteChanged();
                    CodeExpired = true;
                }, null);
            }
        }
    }
}
