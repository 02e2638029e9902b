using System;
using System.Windows.Input;

namespace qualavan.Commands;

/// <summary>
/// Runs the given action when executed; the survey's commands are always enabled.
/// </summary>
public class RelayCommand(Action execute) : ICommand
{
    public event EventHandler? CanExecuteChanged { add { } remove { } }

    public bool CanExecute(object? parameter) => true;

    public void Execute(object? parameter) => execute();
}

/// <summary>
/// Passes the command parameter to the action; a parameter of another type arrives as default(T).
/// </summary>
public class RelayCommand<T>(Action<T> execute) : ICommand
{
    public event EventHandler? CanExecuteChanged { add { } remove { } }

    public bool CanExecute(object? parameter) => true;

    public void Execute(object? parameter) => execute(parameter is T value ? value : default!);
}
