using System;
using System.Collections.Generic;
using qualavan.ViewModels;

namespace qualavan.Services;

/// <summary>
/// Shows the screen that the factory builds for a key as the main view model's current screen, and
/// keeps the screens left behind so Back can return to them.
/// </summary>
public class NavigationService(MainViewModel main, Func<string, ViewModelBase> createViewModel) : INavigationService
{
    private readonly Stack<ViewModelBase> _history = new();

    public void NavigateTo(string viewKey)
    {
        if (main.CurrentViewModel != null)
            _history.Push(main.CurrentViewModel);
        main.CurrentViewModel = createViewModel(viewKey);
    }

    /// <summary>
    /// On the first screen there is nothing to return to, and the screen stays.
    /// </summary>
    public void NavigateBack()
    {
        if (_history.Count > 0)
            main.CurrentViewModel = _history.Pop();
    }
}
