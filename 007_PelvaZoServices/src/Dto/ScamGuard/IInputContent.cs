namespace PelvaZo.Services.Dto.ScamGuard;

/// <summary>
/// Input content provided to the ScamGuard service.
/// </summary>
public interface IInputContent
{
    string Type { get; }
}
