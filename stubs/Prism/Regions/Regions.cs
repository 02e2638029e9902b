// Stand-in for Prism.Wpf's regions and navigation (Prism.Regions): named regions, navigation to views registered by name.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Prism.Common;
using Prism.Ioc;

namespace Prism.Regions;

public class NavigationParameters : ParametersBase
{
}

/// <summary>What a navigation request hands to its target.</summary>
public class NavigationContext
{
    public NavigationContext(IRegionNavigationService navigationService, Uri uri, NavigationParameters navigationParameters = null)
    {
        NavigationService = navigationService;
        Uri = uri;
        // The target URI's query string is not read into the parameters here, while Prism's
        // NavigationContext merges the query with the parameters given.
        Parameters = navigationParameters ?? new NavigationParameters();
    }

    public IRegionNavigationService NavigationService { get; }

    public Uri Uri { get; }

    public NavigationParameters Parameters { get; }
}

public class NavigationResult
{
    public NavigationResult(NavigationContext context, bool? result)
    {
        Context = context;
        Result = result;
    }

    public NavigationResult(NavigationContext context, Exception error) : this(context, false) => Error = error;

    public NavigationContext Context { get; }

    public bool? Result { get; }

    public Exception Error { get; }
}

/// <summary>A view or view model told about navigation to and from its view.</summary>
public interface INavigationAware
{
    bool IsNavigationTarget(NavigationContext navigationContext);

    void OnNavigatedFrom(NavigationContext navigationContext);

    void OnNavigatedTo(NavigationContext navigationContext);
}

/// <summary>A view or view model that says whether its view stays in the region once deactivated.</summary>
public interface IRegionMemberLifetime
{
    bool KeepAlive { get; }
}

public interface IRegionNavigationService
{
    IRegion Region { get; }
}

public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
{
    bool Contains(object value);
}

public interface IRegion
{
    string Name { get; set; }

    IViewsCollection Views { get; }

    IViewsCollection ActiveViews { get; }

    IRegionManager RegionManager { get; set; }

    void Add(object view);

    void Remove(object view);

    void RemoveAll();

    void Activate(object view);

    void Deactivate(object view);

    void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters);
}

public interface IRegionCollection : IEnumerable<IRegion>
{
    IRegion this[string regionName] { get; }

    void Add(IRegion region);

    bool Remove(string regionName);

    bool ContainsRegionWithName(string regionName);
}

public interface IRegionManager
{
    IRegionCollection Regions { get; }

    void RequestNavigate(string regionName, string source);

    void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters);
}

/// <summary>Finds the data context of a view without touching WPF types unless the view is a WPF element.</summary>
internal static class ViewHelper
{
    public static bool IsFrameworkElement(object view)
    {
        for (var type = view?.GetType(); type != null; type = type.BaseType)
        {
            if (type.FullName == "System.Windows.FrameworkElement")
            {
                return true;
            }
        }

        return false;
    }

    public static object DataContextOf(object view) => IsFrameworkElement(view) ? WpfViewHelper.GetDataContext(view) : null;

    /// <summary>Runs <paramref name="action"/> on the view and on its view model where they implement <typeparamref name="T"/>.</summary>
    public static void ViewAndViewModelAction<T>(object view, Action<T> action) where T : class
    {
        if (view is T viewAsT)
        {
            action(viewAsT);
        }

        if (DataContextOf(view) is T viewModelAsT && !ReferenceEquals(viewModelAsT, view))
        {
            action(viewModelAsT);
        }
    }
}

internal sealed class ViewsCollection : ObservableCollection<object>, IViewsCollection
{
}

/// <summary>
/// A region: the views it holds and those of them that are active. Navigation notifies the active
/// views (OnNavigatedFrom), reuses a held view that matches the target name and accepts the context
/// (IsNavigationTarget), else builds the view registered under that name, activates it and calls
/// OnNavigatedTo. A deactivated view whose view or view model says KeepAlive = false leaves the region.
/// </summary>
public class Region : IRegion, IRegionNavigationService
{
    private readonly ViewsCollection _views = new();
    private readonly ViewsCollection _activeViews = new();
    private readonly Dictionary<object, string> _navigationNames = new();

    public string Name { get; set; }

    public IViewsCollection Views => _views;

    public IViewsCollection ActiveViews => _activeViews;

    public IRegionManager RegionManager { get; set; }

    IRegion IRegionNavigationService.Region => this;

    public void Add(object view)
    {
        // A view already in the region is ignored here, unlike Prism, which throws
        // InvalidOperationException when the same view is added again.
        if (!_views.Contains(view))
        {
            _views.Add(view);
        }
    }

    public void Remove(object view)
    {
        // A view that is not in the region is removed silently here; Prism throws
        // ArgumentException for it.
        _activeViews.Remove(view);
        _views.Remove(view);
        _navigationNames.Remove(view);
        // A view that leaves the region, and its view model, release what they hold.
        ViewHelper.ViewAndViewModelAction<Prism.Navigation.IDestructible>(view, destructible => destructible.Destroy());
    }

    public void RemoveAll()
    {
        foreach (var view in _views.ToList())
        {
            Remove(view);
        }
    }

    public virtual void Activate(object view)
    {
        if (!_views.Contains(view))
        {
            throw new ArgumentException("The view is not in the region.", nameof(view));
        }

        if (!_activeViews.Contains(view))
        {
            _activeViews.Add(view);
        }
    }

    public void Deactivate(object view)
    {
        if (!_activeViews.Remove(view))
        {
            return;
        }

        var keepAlive = true;
        ViewHelper.ViewAndViewModelAction<IRegionMemberLifetime>(view, lifetime => keepAlive &= lifetime.KeepAlive);
        if (!keepAlive)
        {
            Remove(view);
        }
    }

    public void RequestNavigate(Uri target, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters)
    {
        var context = new NavigationContext(this, target, navigationParameters);
        try
        {
            foreach (var activeView in _activeViews.ToArray())
            {
                ViewHelper.ViewAndViewModelAction<INavigationAware>(activeView, aware => aware.OnNavigatedFrom(context));
            }

            // The whole original string, query included, is the name that views are matched
            // against and resolved by, where Prism uses only the URI's path.
            var name = target.OriginalString;
            var view = _views.FirstOrDefault(v => IsMatch(v, name) && IsNavigationTarget(v, context));
            if (view == null)
            {
                view = ContainerLocator.Container.Resolve(typeof(object), name);
                if (ViewHelper.IsFrameworkElement(view))
                {
                    WpfViewHelper.AutowireViewModel(view);
                }

                Add(view);
                _navigationNames[view] = name;
            }

            Activate(view);
            ViewHelper.ViewAndViewModelAction<INavigationAware>(view, aware => aware.OnNavigatedTo(context));
            navigationCallback?.Invoke(new NavigationResult(context, true));
        }
        catch (Exception e)
        {
            navigationCallback?.Invoke(new NavigationResult(context, e));
        }
    }

    private bool IsMatch(object view, string name) =>
        view.GetType().Name == name || view.GetType().FullName == name
        || (_navigationNames.TryGetValue(view, out var registeredName) && registeredName == name);

    private static bool IsNavigationTarget(object view, NavigationContext context)
    {
        if (view is INavigationAware aware && !aware.IsNavigationTarget(context))
        {
            return false;
        }

        return ViewHelper.DataContextOf(view) is not INavigationAware viewModel || ReferenceEquals(viewModel, view)
            || viewModel.IsNavigationTarget(context);
    }
}

/// <summary>A region with at most one active view (a content control's region).</summary>
public class SingleActiveRegion : Region
{
    public override void Activate(object view)
    {
        foreach (var other in ActiveViews.Where(v => !ReferenceEquals(v, view)).ToList())
        {
            Deactivate(other);
        }

        base.Activate(view);
    }
}

internal sealed class RegionCollection : IRegionCollection
{
    private readonly List<IRegion> _regions = new();
    private readonly IRegionManager _regionManager;

    public RegionCollection(IRegionManager regionManager) => _regionManager = regionManager;

    public IRegion this[string regionName]
    {
        get
        {
            RegionManager.UpdateRegions();
            return Find(regionName) ?? throw new KeyNotFoundException($"The region manager does not contain the {regionName} region.");
        }
    }

    public void Add(IRegion region)
    {
        // A region with a null name is accepted here, unlike Prism, which throws
        // InvalidOperationException for it.
        if (ContainsRegionWithName(region.Name))
        {
            throw new ArgumentException($"Region with the given name is already registered: {region.Name}");
        }

        region.RegionManager = _regionManager;
        _regions.Add(region);
    }

    public bool Remove(string regionName)
    {
        var region = Find(regionName);
        if (region == null)
        {
            return false;
        }

        region.RegionManager = null;
        return _regions.Remove(region);
    }

    public bool ContainsRegionWithName(string regionName)
    {
        RegionManager.UpdateRegions();
        return Find(regionName) != null;
    }

    private IRegion Find(string regionName) => _regions.FirstOrDefault(r => r.Name == regionName);

    public IEnumerator<IRegion> GetEnumerator() => _regions.ToList().GetEnumerator();

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
}

/// <summary>Holds the regions and routes navigation requests to them; a request for an unknown region does nothing.</summary>
public partial class RegionManager : IRegionManager
{
    public RegionManager() => Regions = new RegionCollection(this);

    public IRegionCollection Regions { get; }

    public void RequestNavigate(string regionName, string source) => RequestNavigate(regionName, source, null);

    public void RequestNavigate(string regionName, string source, NavigationParameters navigationParameters)
    {
        if (Regions.ContainsRegionWithName(regionName))
        {
            Regions[regionName].RequestNavigate(new Uri(source, UriKind.RelativeOrAbsolute), null, navigationParameters);
        }
    }
}
