// Stand-in for Prism.Wpf's dialog service (Prism.Services.Dialogs): dialogs registered by name, shown in a window.
using System.ComponentModel;
using System.Windows;
using Prism.Common;
using Prism.Ioc;
using Prism.Mvvm;

namespace Prism.Services.Dialogs;

/// <summary>
/// Prism's ButtonResult also has Abort, Retry and Ignore (3, 4, 5), which this stub leaves out.
/// </summary>
public enum ButtonResult
{
    None = 0,
    OK = 1,
    Cancel = 2,
    Yes = 6,
    No = 7
}

public interface IDialogParameters
{
    int Count { get; }

    IEnumerable<string> Keys { get; }

    void Add(string key, object value);

    bool ContainsKey(string key);

    T GetValue<T>(string key);

    bool TryGetValue<T>(string key, out T value);
}

public class DialogParameters : ParametersBase, IDialogParameters
{
}

public interface IDialogResult
{
    IDialogParameters Parameters { get; }

    ButtonResult Result { get; }
}

public class DialogResult : IDialogResult
{
    public DialogResult()
    {
    }

    public DialogResult(ButtonResult result) => Result = result;

    public DialogResult(ButtonResult result, IDialogParameters parameters) : this(result) => Parameters = parameters;

    public IDialogParameters Parameters { get; private set; } = new DialogParameters();

    public ButtonResult Result { get; private set; } = ButtonResult.None;
}

/// <summary>The view model of a dialog.</summary>
public interface IDialogAware
{
    string Title { get; }

    event Action<IDialogResult> RequestClose;

    bool CanCloseDialog();

    void OnDialogClosed();

    void OnDialogOpened(IDialogParameters parameters);
}

/// <summary>The window that hosts a dialog.</summary>
public interface IDialogWindow
{
    object Content { get; set; }

    Window Owner { get; set; }

    object DataContext { get; set; }

    IDialogResult Result { get; set; }

    event RoutedEventHandler Loaded;

    event EventHandler Closed;

    event CancelEventHandler Closing;

    void Close();

    void Show();

    bool? ShowDialog();
}

/// <summary>The default dialog window.</summary>
public class DialogWindow : Window, IDialogWindow
{
    public IDialogResult Result { get; set; }
}

public interface IDialogService
{
    void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback);
}

/// <summary>
/// Builds the dialog registered under a name (view resolved from the container, its view model
/// wired by <see cref="ViewModelLocationProvider"/>), hosts it in an <see cref="IDialogWindow"/>
/// and reports the result to the callback once the window has closed.
/// </summary>
public class DialogService : IDialogService
{
    private readonly IContainerProvider _containerProvider;

    public DialogService(IContainerProvider containerProvider) => _containerProvider = containerProvider;

    public void ShowDialog(string name, IDialogParameters parameters, Action<IDialogResult> callback)
    {
        parameters ??= new DialogParameters();
        var window = _containerProvider.Resolve<IDialogWindow>();
        var view = _containerProvider.Resolve<object>(name);
        if (view is FrameworkElement element && element.DataContext == null)
        {
            ViewModelLocationProvider.AutoWireViewModelChanged(element, (v, vm) => ((FrameworkElement)v).DataContext = vm);
        }

        if ((view as FrameworkElement)?.DataContext is not IDialogAware viewModel)
        {
            throw new InvalidOperationException($"The view model of dialog '{name}' must implement IDialogAware.");
        }

        viewModel.OnDialogOpened(parameters);
        window.Content = view;
        window.DataContext = viewModel;
        if (window is Window hostWindow)
        {
            // The title is copied once, so later changes to the view model's Title don't show,
            // where Prism's DialogWindow binds its Title.
            hostWindow.Title = viewModel.Title;
        }

        var owner = Application.Current?.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? Application.Current?.MainWindow;
        if (owner != null && !ReferenceEquals(owner, window) && owner.IsVisible)
        {
            window.Owner = owner;
        }

        void RequestClose(IDialogResult result)
        {
            window.Result = result;
            window.Close();
        }

        void Closing(object sender, CancelEventArgs e) => e.Cancel = !viewModel.CanCloseDialog();

        void Closed(object sender, EventArgs e)
        {
            window.Closing -= Closing;
            window.Closed -= Closed;
            viewModel.RequestClose -= RequestClose;
            viewModel.OnDialogClosed();
            callback?.Invoke(window.Result ?? new DialogResult());
            window.DataContext = null;
            window.Content = null;
        }

        viewModel.RequestClose += RequestClose;
        window.Closing += Closing;
        window.Closed += Closed;
        window.ShowDialog();
    }
}
