using PelvaZo.Core.SecurityAdvisorEnums;

namespace PelvaZo.Services.Dto.Models
{
    /// <summary>
    /// Compared by value, so equal State and Ignored give equal records.
    /// </summary>
    public record AdvisorItemState
    {
        // The different possibilities for the state
        public ItemState State { get; init; }

        // Whether the user has select to ignore the item in the UI
        public bool Ignored { get; init; } = false;
    }
}
