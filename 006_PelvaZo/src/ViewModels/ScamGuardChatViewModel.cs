/*
 * Keeps the message list as a view of the service's current thread. Refresh rebuilds the list
 * wholesale from that thread's history and reads whether the thread is still streaming. Sending
 * trims and clears the prompt, marks streaming and starts the request. It refreshes once right
 * away so the prompt appears, and again when the request finishes. Service events for other
 * threads are ignored. For the current thread, a response start clears the streaming text, deltas
 * append to it, and completion or error trigger a refresh. Handlers attach on arrival and detach
 * on leaving.
 */
#nullable enable
using System.Collections.ObjectModel;
using System.Threading;
using PelvaZo.Services.Dto.ScamGuard;
using PelvaZo.Services.Interfaces;
using PelvaZo.ViewModels.ScamGuard;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels
{
    /// <summary>
    /// The ScamGuard chat page: the current thread's messages, the answer while it streams in, and
    /// the commands that send a prompt, stop the answer, start a new conversation or open the
    /// thread history. The service keeps the threads; each of its events for the current thread
    /// rebuilds the list from the thread's history on the UI thread.
    /// </summary>
    public class ScamGuardChatViewModel : BindableBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IScamGuardService _scamGuardService;
        private readonly IRegionManager _regionManager;
        /// <summary>
        /// Null when the view model is built on a thread without a synchronization context;
        /// OnCurrentThread then runs actions directly on the event's thread.
        /// </summary>
        private readonly SynchronizationContext? _uiContext = SynchronizationContext.Current;
        private DelegateCommand? _sendCommand;
        private DelegateCommand? _stopCommand;
        private DelegateCommand? _newChatCommand;
        private DelegateCommand? _showHistoryCommand;
        private string _prompt = string.Empty;
        private string _streamingText = string.Empty;
        private bool _isStreaming;

        public ScamGuardChatViewModel(IScamGuardService scamGuardService, IRegionManager regionManager)
        {
            _scamGuardService = scamGuardService;
            _regionManager = regionManager;
        }

        public ObservableCollection<ChatMessageViewModel> Messages { get; } = [];

        public string Prompt
        {
            get => _prompt;
            set
            {
                SetProperty(ref _prompt, value);
                // Raised by hand because the send command's can-execute reads Prompt and
                // IsStreaming and does not observe either on its own.
                SendCommand.RaiseCanExecuteChanged();
            }
        }

        public string StreamingText
        {
            get => _streamingText;
            set => SetProperty(ref _streamingText, value);
        }

        public bool IsStreaming
        {
            get => _isStreaming;
            set
            {
                SetProperty(ref _isStreaming, value);
                SendCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Enabled only while no answer is streaming and the prompt has non-space text; a prompt of
        /// "   " keeps it disabled.
        /// </summary>
        public DelegateCommand SendCommand => _sendCommand ??=
            new DelegateCommand(async () => await SendAsync(), () => !IsStreaming && !string.IsNullOrWhiteSpace(Prompt));

        public DelegateCommand StopCommand => _stopCommand ??= new DelegateCommand(() => _scamGuardService.CancelCurrentRequest());

        public DelegateCommand NewChatCommand => _newChatCommand ??= new DelegateCommand(() =>
        {
            // Refreshed straight after switching, so the list shows the new current thread's
            // history.
            _scamGuardService.StartNewConversation();
            Refresh();
        });

        public DelegateCommand ShowHistoryCommand => _showHistoryCommand ??=
            new DelegateCommand(() => _regionManager.RequestNavigate("ScamGuardContentRegion", "ScamGuardChatHistoryView"));

        public bool KeepAlive => false;

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            _scamGuardService.ResponseStarted += OnResponseStarted;
            _scamGuardService.TextDelta += OnTextDelta;
            _scamGuardService.ResponseCompleted += OnResponseEnded;
            _scamGuardService.ErrorOccurred += OnErrorOccurred;
            Refresh();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext) => true;

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _scamGuardService.ResponseStarted -= OnResponseStarted;
            _scamGuardService.TextDelta -= OnTextDelta;
            _scamGuardService.ResponseCompleted -= OnResponseEnded;
            _scamGuardService.ErrorOccurred -= OnErrorOccurred;
        }

        private async Task SendAsync()
        {
            // The trimmed text is captured before Prompt is cleared; clearing Prompt and setting
            // IsStreaming both disable sending, so a second send cannot start meanwhile.
            var text = Prompt.Trim();
            Prompt = string.Empty;
            IsStreaming = true;
            var sending = _scamGuardService.SendPromptAsync([new InputTextContent { Text = text }]);
            // The service has put the prompt in the thread's history before its first await.
            Refresh();
            await sending;
            // The final refresh reads the finished history and the thread's streaming state,
            // resetting IsStreaming and the partial text once the thread has stopped.
            Refresh();
        }

        /// <summary>
        /// A new answer starts from empty text, so the previous answer's partial text does not
        /// precede it.
        /// </summary>
        private void OnResponseStarted(string threadId) => OnCurrentThread(threadId, () => StreamingText = string.Empty);

        /// <summary>
        /// Deltas join in arrival order: "Hel" then "lo" shows "Hello".
        /// </summary>
        private void OnTextDelta(string threadId, string delta) => OnCurrentThread(threadId, () => StreamingText += delta);

        /// <summary>
        /// The text passed in is ignored; the refresh shows whatever the history now holds.
        /// </summary>
        private void OnResponseEnded(string threadId, string text) => OnCurrentThread(threadId, Refresh);

        private void OnErrorOccurred(string threadId, string code, string message) => OnCurrentThread(threadId, Refresh);

        private void OnCurrentThread(string threadId, Action action)
        {
            // The current thread is read when the event arrives, so events for a thread the user
            // has switched away from are dropped; with no current thread, any event with a
            // non-null id is dropped.
            if (_scamGuardService.GetCurrentThread()?.ThreadId != threadId)
            {
                return;
            }

            if (_uiContext is null)
            {
                action();
            }
            else
            {
                // Send blocks the raising thread until the action has run on the captured context.
                _uiContext.Send(_ => action(), null);
            }
        }

        private void Refresh()
        {
            Messages.Clear();
            foreach (var message in _scamGuardService.GetCurrentThreadChatHistory())
            {
                Messages.Add(new ChatMessageViewModel(message));
            }

            var thread = _scamGuardService.GetCurrentThread();
            // Streaming state comes from the service per thread, so returning to the page while an
            // answer is in progress shows it as streaming.
            IsStreaming = thread != null && _scamGuardService.IsThreadStreaming(thread.ThreadId);
            // Partial text is kept while streaming, so a refresh mid-answer does not wipe deltas
            // already received.
            if (!IsStreaming)
            {
                StreamingText = string.Empty;
            }
        }
    }
}
