/*
 * Lets region view models write navigation callbacks as Task-returning methods, because default
 * interface members forward OnNavigatedTo and OnNavigatedFrom. Implementers still supply
 * IsNavigationTarget themselves.
 */
using System.Threading.Tasks;
using Prism.Regions;

namespace PelvaZo.Interfaces;

/// <summary>
/// Async-friendly variant of Prism's INavigationAware that handles the
/// <c>async void OnNavigatedTo</c> anti-pattern with a clean inheritance chain.
/// </summary>
public interface IAsyncNavigationAware : INavigationAware
{
    Task OnNavigatedToAsync(NavigationContext navigationContext);
    Task OnNavigatedFromAsync(NavigationContext navigationContext);




    /// <summary>
    /// Because this is async void, Prism returns before the awaited work completes, and exceptions
    /// surface on the synchronization context.
    /// </summary>
    async void INavigationAware.OnNavigatedTo(NavigationContext navigationContext)
    {
        await this.OnNavigatedToAsync(navigationContext);
    }

    async void INavigationAware.OnNavigatedFrom(NavigationContext navigationContext)
    {
        await this.OnNavigatedFromAsync(navigationContext);
    }


}
