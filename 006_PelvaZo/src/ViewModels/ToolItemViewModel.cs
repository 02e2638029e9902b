/*
 * Holds the display text, automation IDs, image keys, enabled state and click command for one tool
 * entry. Every property is init-only, so its values are fixed once the object initializer
 * finishes.
 */
using Prism.Commands;
using System;

namespace PelvaZo.ViewModels
{
    public class ToolItemViewModel : IToolItemViewModel, IDisposable
    {
        public string Name { get; init; }
        public string Description { get; init; }
        public string TooltipText { get; init; }
        public string ButtonAutomationId { get; init; }
        public string TitleAutomationId { get; init; }
        public string DescriptionAutomationId { get; init; }
        public string ImageKey { get; init; }
        public string DisabledImageKey { get; init; }
        public bool IsEnabled { get; init; }
        public DelegateCommand<string> Command { get; init; }

        public void Dispose()
        {
        }
    }
}
