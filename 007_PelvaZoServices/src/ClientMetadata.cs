/*
 * Carries an optional job identifier in a record compared by value.
 */
namespace PelvaZo.Services
{
    public record ClientMetadata
    {
        public string? JobId { get; set; }
    }
}
