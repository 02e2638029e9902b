/*
 * Same shape as ApiResponse: init-only response, error and success flag.
 */
namespace PelvaZo.Services.Dto;

public class AssistantResponse<TResponse, TError>
{
    public TResponse Response { get; init; }
    public TError Error { get; init; }
    public bool Success { get; init; }
}   
