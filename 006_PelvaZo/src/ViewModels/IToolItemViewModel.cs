/*
 * Declares a disposable tool item view model that exposes display text, automation ids, normal and
 * disabled image keys, an enabled flag, and a command that takes a string.
 */
using Prism.Commands;
using System;

namespace PelvaZo.ViewModels;

public interface IToolItemViewModel : IDisposable
{
    string Name { get; }
    string Description { get; }
    string TooltipText { get; }
    string ButtonAutomationId { get; }
    string TitleAutomationId { get; }
    string DescriptionAutomationId { get; }
    string ImageKey { get; }
    string DisabledImageKey { get; }
    bool IsEnabled { get; }
    DelegateCommand<string> Command { get; }
}
