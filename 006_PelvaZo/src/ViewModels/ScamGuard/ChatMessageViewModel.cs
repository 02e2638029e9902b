using System;
using System.Collections.ObjectModel;
using System.Linq;
using PelvaZo.Core;
using PelvaZo.Services.Dto.ScamGuard;
using Prism.Mvvm;

namespace PelvaZo.ViewModels.ScamGuard;

/// <summary>
/// One message of the ScamGuard chat, with the files attached to it. Content and IsError change
/// while an answer is still streaming in.
/// </summary>
public class ChatMessageViewModel : BindableBase
{
    private string _content;
    private bool _isError;

    public ChatMessageViewModel(ChatMessage message)
    {
        Id = message.Id;
        Role = message.Role;
        Timestamp = message.Timestamp;
        _content = message.Content;
        _isError = message.IsError;
        AttachedFiles = new ObservableCollection<AttachedFileViewModel>(
            (message.AttachedFiles ?? []).Select(file => new AttachedFileViewModel(file)));
    }

    public string Id { get; }
    public Role Role { get; }
    public DateTime Timestamp { get; }
    public ObservableCollection<AttachedFileViewModel> AttachedFiles { get; }

    public string Content
    {
        get => _content;
        set => SetProperty(ref _content, value);
    }

    public bool IsError
    {
        get => _isError;
        set => SetProperty(ref _isError, value);
    }
}
