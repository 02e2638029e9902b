namespace PelvaZo.Services.Dto.ScamGuard;

/// <summary>
/// A conversation item in the ScamGuard chat history.
/// </summary>
public interface IConversationItem
{
    string Type { get; }
}
