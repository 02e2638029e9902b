/*
 * Shows the saved scam-guard chat threads in a Prism region and keeps that list in step with the
 * chat service. On navigation in, it subscribes to the service's title, response and error events,
 * loads threads from the database on a background task, and then fills ChatThreads newest first.
 * Each event refreshes one thread on the UI dispatcher, and navigating away unsubscribes. The
 * commands change the service's current or stored threads, and most of them then send the content
 * region back to the chat view.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using PelvaZo.Interfaces;
using PelvaZo.Services.Dto.ScamGuard;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class ScamGuardChatHistoryViewModel : BindableBase, IAsyncNavigationAware, IRegionMemberLifetime
{
    private readonly IRegionManager _regionManager;
    private readonly IAmplitudeService _amplitudeService;
    private readonly IScamGuardService _scamGuardService;
    private readonly ILogger _logger;

    public ObservableCollection<ChatThreadViewModel> ChatThreads { get; } = [];

    bool _isLoading;

    public ScamGuardChatHistoryViewModel(IRegionManager regionManager,
        IAmplitudeService amplitudeService,
        IScamGuardService scamGuardService,
        ILoggerFactory loggerFactory)
    {
        _regionManager = regionManager;
        _amplitudeService = amplitudeService;
        _scamGuardService = scamGuardService;
        _logger = loggerFactory.CreateLogger<ScamGuardChatHistoryViewModel>();
    }

    /// <summary>
    /// Returning false makes Prism drop this view when it is navigated away from, so each visit
    /// gets a new instance whose list starts empty and is reloaded.
    /// </summary>
    public bool KeepAlive => false;

    /// <summary>
    /// This property is computed, so it raises no change notification of its own; LoadChatThreads
    /// raises one after rebuilding the list.
    /// </summary>
    public bool HasChatThreads => ChatThreads.Count > 0;

    public bool IsLoading
    {
        get => _isLoading;
        set => SetProperty(ref _isLoading, value);
    }

    DelegateCommand<string>? _newChatCommand;
    public DelegateCommand<string> NewChatCommand =>
        _newChatCommand ??= new DelegateCommand<string>(ExecuteNewChatCommand);

    DelegateCommand<string>? _clearAllChatsCommand;
    public DelegateCommand<string> ClearAllChatsCommand =>
        _clearAllChatsCommand ??= new DelegateCommand<string>(ExecuteClearAllChatsCommand);

    DelegateCommand<string>? _backCommand;
    public DelegateCommand<string> BackCommand =>
        _backCommand ??= new DelegateCommand<string>(ExecuteBackCommand);

    DelegateCommand<ChatThreadViewModel>? _selectThreadCommand;
    public DelegateCommand<ChatThreadViewModel> SelectThreadCommand =>
        _selectThreadCommand ??= new DelegateCommand<ChatThreadViewModel>(ExecuteSelectThreadCommand);

    DelegateCommand<ChatThreadViewModel>? _deleteThreadCommand;
    public DelegateCommand<ChatThreadViewModel> DeleteThreadCommand =>
        _deleteThreadCommand ??= new DelegateCommand<ChatThreadViewModel>(ExecuteDeleteThreadCommand);

    public async Task OnNavigatedToAsync(NavigationContext navigationContext)
    {
        // The handlers are attached before the load, so an event fired during loading still
        // reaches RefreshThread, which reloads the whole list if that thread is not shown yet.
        _scamGuardService.TitleGenerated += OnTitleGenerated;
        _scamGuardService.ResponseStarted += OnResponseStarted;
        _scamGuardService.ResponseCompleted += OnResponseCompleted;
        _scamGuardService.ErrorOccurred += OnErrorOccurred;

        IsLoading = true;

        try
        {
            // The database load runs off the calling thread, and the await resumes on the caller's
            // context before LoadChatThreads fills the bound collection.
            await Task.Run(async () => await _scamGuardService.LoadChatThreadsFromDatabaseAsync());
            LoadChatThreads();
        }
        catch (Exception ex)
        {
            // If the load throws, LoadChatThreads is skipped and ChatThreads keeps its previous
            // contents instead of showing a partial list.
            _logger.LogWarning(ex, "Failed to load chat threads from database.");
        }
        finally
        {
            // Being in finally, this clears the loading flag on both the success path and the
            // failure path.
            IsLoading = false;
        }
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public Task OnNavigatedFromAsync(NavigationContext navigationContext)
    {
        // Detaching here stops the service's events from driving refreshes, or holding a reference
        // to this instance, after the view is left.
        _scamGuardService.TitleGenerated -= OnTitleGenerated;
        _scamGuardService.ResponseStarted -= OnResponseStarted;
        _scamGuardService.ResponseCompleted -= OnResponseCompleted;
        _scamGuardService.ErrorOccurred -= OnErrorOccurred;
        return Task.CompletedTask;
    }

    private void LoadChatThreads()
    {
        ChatThreads.Clear();
        // The streaming flag is read once per thread when its view model is built, so it is a
        // snapshot until the next refresh or reload.
        foreach (var thread in _scamGuardService.GetAllThreads().OrderByDescending(t => t.LastUpdated))
        {
            ChatThreads.Add(new ChatThreadViewModel(thread, _scamGuardService.IsThreadStreaming(thread.ThreadId)));
        }

        RaisePropertyChanged(nameof(HasChatThreads));
    }

    private void RefreshThread(string threadId)
    {
        // Marshal to the UI thread before mutating the collection.
        Application.Current.Dispatcher.Invoke(() =>
        {
            // There are three cases. A thread not in the list causes a full reload. A listed
            // thread the service no longer returns is removed. Any other thread is replaced by a
            // fresh view model at index 0, because the event means it was just updated. For
            // example, the list [A, B, C] with an event for C becomes [C, A, B].
            var existing = ChatThreads.FirstOrDefault(t => t.ThreadId == threadId);
            if (existing is null)
            {
                // Thread not yet in the list — reload entire list.
                LoadChatThreads();
                return;
            }

            var updatedThread = _scamGuardService.GetThreadById(threadId);
            if (updatedThread is null)
            {
                ChatThreads.Remove(existing);
                return;
            }

            var index = ChatThreads.IndexOf(existing);
            ChatThreads.RemoveAt(index);
            var updated = new ChatThreadViewModel(updatedThread, _scamGuardService.IsThreadStreaming(threadId));
            ChatThreads.Insert(0, updated);
        });
    }

    /// <summary>
    /// None of the handlers use their payload; RefreshThread reads the current state back from the
    /// service.
    /// </summary>
    private void OnTitleGenerated(string threadId, string title)
    {
        RefreshThread(threadId);
    }

    private void OnResponseStarted(string threadId)
    {
        RefreshThread(threadId);
    }

    private void OnResponseCompleted(string threadId, string finalText)
    {
        RefreshThread(threadId);
    }

    private void OnErrorOccurred(string threadId, string errorCode, string errorMessage)
    {
        RefreshThread(threadId);
    }

    private void ExecuteNewChatCommand(string automationId)
    {
        // The fresh conversation is started in the service first, so the chat view opens on it.
        _scamGuardService.StartNewConversation();
        _regionManager.RequestNavigate("ScamGuardContentRegion", "ScamGuardChatView");
    }

    private void ExecuteClearAllChatsCommand(string automationId)
    {
        _scamGuardService.ClearAllThreads();
        // The list is rebuilt from the service so it shows the cleared state and updates
        // HasChatThreads.
        LoadChatThreads();
        _regionManager.RequestNavigate("ScamGuardContentRegion", "ScamGuardChatView");
    }

    private void ExecuteBackCommand(string automationId)
    {
        _regionManager.RequestNavigate("ScamGuardContentRegion", "ScamGuardChatView");
    }

    private void ExecuteSelectThreadCommand(ChatThreadViewModel threadViewModel)
    {
        // The property pattern ignores a null view model or a null ThreadId.
        if (threadViewModel?.ThreadId is { } threadId)
        {
            _scamGuardService.SwitchToThread(threadId);
            _regionManager.RequestNavigate("ScamGuardContentRegion", "ScamGuardChatView");
        }
    }

    private void ExecuteDeleteThreadCommand(ChatThreadViewModel threadViewModel)
    {
        if (threadViewModel?.ThreadId is { } threadId)
        {
            _scamGuardService.DeleteThread(threadId);
            // The whole list is rebuilt rather than one item being removed, which keeps the
            // ordering and HasChatThreads current.
            LoadChatThreads();
        }
    }
}
