/*
 * Lets dialog view models implement Prism's dialog callbacks as Task-returning methods, because
 * default interface members forward both synchronous callbacks to them.
 */
using System.Threading.Tasks;
using Prism.Services.Dialogs;

namespace PelvaZo.Interfaces;

/// <summary>
/// Async-friendly variant of Prism's IDialogAware that handles the
/// <c>async void OnDialogOpened</c> anti-pattern with a clean inheritance chain.
/// </summary>
public interface IAsyncDialogAware : IDialogAware
{
    Task OnDialogClosedAsync();
    Task OnDialogOpenedAsync(IDialogParameters parameters);


    /// <summary>
    /// Prism cannot await an async void member, so an exception from the awaited task is raised on
    /// the caller's synchronization context.
    /// </summary>
    async void IDialogAware.OnDialogClosed()
    {
        await this.OnDialogClosedAsync();
    }

    async void IDialogAware.OnDialogOpened(IDialogParameters parameters)
    {
        await this.OnDialogOpenedAsync(parameters);
    }
}
