/*
 * Record that extends DisplayItem with an arrow flag and automation identifiers for title,
 * description and icon, all settable only during initialization.
 */
using Draberia.UI.Controls.Enums;
using PelvaZo.Models;

namespace PelvaZo.ViewModels
{
    public record DisplayItemOmniscanStep : DisplayItem
    {
        public bool HasArrow { get; init; }
        public string TitleAutomationId { get; init; }
        public string DescriptionAutomationId { get; init; }
        public string IconAutomationId { get; init; }
    }
}
