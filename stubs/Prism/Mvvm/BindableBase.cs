// Stand-in for Prism.Core's BindableBase and ViewModelLocationProvider (Prism.Mvvm).
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Prism.Mvvm;

/// <summary>Base of bindable models: raises PropertyChanged when a property's value changes.</summary>
public abstract class BindableBase : INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
    {
        if (EqualityComparer<T>.Default.Equals(storage, value))
        {
            return false;
        }

        storage = value;
        RaisePropertyChanged(propertyName);
        return true;
    }

    protected void RaisePropertyChanged([CallerMemberName] string propertyName = null) =>
        OnPropertyChanged(new PropertyChangedEventArgs(propertyName));

    protected virtual void OnPropertyChanged(PropertyChangedEventArgs args) => PropertyChanged?.Invoke(this, args);
}

/// <summary>
/// Finds and builds the view model of a view: a registered mapping by view type name first, else the
/// convention (…Views.XView → …ViewModels.XViewModel in the view's assembly).
/// </summary>
public static class ViewModelLocationProvider
{
    private static readonly ConcurrentDictionary<string, Type> s_typeMappings = new();
    private static Func<object, Type, object> s_viewModelFactory = (_, type) => Activator.CreateInstance(type);

    public static void Register(string viewTypeName, Type viewModelType) => s_typeMappings[viewTypeName] = viewModelType;

    public static void SetDefaultViewModelFactory(Func<object, Type, object> viewModelFactory) => s_viewModelFactory = viewModelFactory;

    /// <summary>Builds the view's view model and hands it to <paramref name="setDataContextCallback"/>.</summary>
    public static void AutoWireViewModelChanged(object view, Action<object, object> setDataContextCallback)
    {
        var viewModelType = GetViewModelType(view.GetType());
        if (viewModelType != null)
        {
            setDataContextCallback(view, s_viewModelFactory(view, viewModelType));
        }
    }

    private static Type GetViewModelType(Type viewType)
    {
        if (s_typeMappings.TryGetValue(viewType.ToString(), out var mapped))
        {
            return mapped;
        }

        var name = viewType.FullName!.Replace(".Views.", ".ViewModels.");
        name += name.EndsWith("View") ? "Model" : "ViewModel";
        return viewType.Assembly.GetType(name);
    }
}
