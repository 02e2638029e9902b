// Stand-in for Prism.Wpf's region attached properties and view model locator (the WPF side of Prism.Regions and Prism.Mvvm).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Prism.Mvvm;

[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Regions")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Mvvm")]
[assembly: XmlnsDefinition("http://prismlibrary.com/", "Prism.Services.Dialogs")]

namespace Prism.Regions
{
    internal static class WpfViewHelper
    {
        public static object GetDataContext(object view) => ((FrameworkElement)view).DataContext;

        /// <summary>Gives a view without a data context its view model.</summary>
        public static void AutowireViewModel(object view)
        {
            if (view is FrameworkElement { DataContext: null } element)
            {
                ViewModelLocationProvider.AutoWireViewModelChanged(element, (v, vm) => ((FrameworkElement)v).DataContext = vm);
            }
        }
    }

    /// <summary>
    /// The attached properties: RegionManager marks the element whose descendants' regions it
    /// holds; RegionName makes an element a region once a region manager is found above it
    /// (when it loads, or on UpdateRegions).
    /// </summary>
    public partial class RegionManager
    {
        // Set once an element is named as a region; until then (and without WPF) an update has nothing to do.
        private static volatile bool s_hasRegionElements;
        [ThreadStatic]
        private static bool t_updating;

        private static class Tracked
        {
            public static readonly List<WeakReference<FrameworkElement>> PendingRegions = new();
            public static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IRegion, FrameworkElement> Hosts = new();
        }

        private static class Attached
        {
            public static readonly DependencyProperty RegionName = DependencyProperty.RegisterAttached(
                "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

            public static readonly DependencyProperty RegionManager = DependencyProperty.RegisterAttached(
                "RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null));
        }

        public static DependencyProperty RegionNameProperty => Attached.RegionName;

        public static DependencyProperty RegionManagerProperty => Attached.RegionManager;

        public static string GetRegionName(DependencyObject element) => (string)element.GetValue(Attached.RegionName);

        public static void SetRegionName(DependencyObject element, string value) => element.SetValue(Attached.RegionName, value);

        public static IRegionManager GetRegionManager(DependencyObject target) => (IRegionManager)target.GetValue(Attached.RegionManager);

        public static void SetRegionManager(DependencyObject target, IRegionManager value) => target.SetValue(Attached.RegionManager, value);

        /// <summary>
        /// Creates the regions whose elements now have a region manager above them. Looking a region
        /// up runs it too, so the regions of a view that has just been placed are found.
        /// </summary>
        public static void UpdateRegions()
        {
            if (s_hasRegionElements && !t_updating)
            {
                UpdatePendingRegions();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void UpdatePendingRegions()
        {
            List<FrameworkElement> pending;
            lock (Tracked.PendingRegions)
            {
                Tracked.PendingRegions.RemoveAll(r => !r.TryGetTarget(out _));
                pending = Tracked.PendingRegions.Select(r => r.TryGetTarget(out var e) ? e : null).Where(e => e != null).ToList();
            }

            pending.ForEach(TryCreateRegion);
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not FrameworkElement element || e.NewValue == null)
            {
                return;
            }

            lock (Tracked.PendingRegions)
            {
                Tracked.PendingRegions.Add(new WeakReference<FrameworkElement>(element));
            }

            s_hasRegionElements = true;
            element.Loaded += (_, _) => TryCreateRegion(element);
            TryCreateRegion(element);
        }

        /// <summary>The region lookups made while a region is created do not start another update.</summary>
        private static void TryCreateRegion(FrameworkElement element)
        {
            var updating = t_updating;
            t_updating = true;
            try
            {
                CreateRegion(element);
            }
            finally
            {
                t_updating = updating;
            }
        }

        private static void CreateRegion(FrameworkElement element)
        {
            var name = GetRegionName(element);
            IRegionManager manager = null;
            for (DependencyObject current = element; current != null && manager == null; current = ParentOf(current))
            {
                manager = GetRegionManager(current);
            }

            if (manager == null)
            {
                return;
            }

            if (manager.Regions.ContainsRegionWithName(name))
            {
                // A region left behind by an element whose view has left the tree (it no longer
                // reaches the region manager) gives way to the new element's region; a live one stays.
                if (!Tracked.Hosts.TryGetValue(manager.Regions[name], out var host) || ReferenceEquals(host, element) || Reaches(host, manager))
                {
                    return;
                }

                manager.Regions.Remove(name);
            }

            Region region;
            if (element is ItemsControl itemsControl)
            {
                region = new Region { Name = name };
                itemsControl.ItemsSource = region.Views;
            }
            else if (element is ContentControl contentControl)
            {
                region = new SingleActiveRegion { Name = name };
                region.ActiveViews.CollectionChanged += (_, _) => contentControl.Content = region.ActiveViews.FirstOrDefault();
            }
            else
            {
                throw new InvalidOperationException($"No region adapter for {element.GetType()}.");
            }

            manager.Regions.Add(region);
            Tracked.Hosts.AddOrUpdate(region, element);
            lock (Tracked.PendingRegions)
            {
                Tracked.PendingRegions.RemoveAll(r => !r.TryGetTarget(out var e) || ReferenceEquals(e, element));
            }
        }

        private static bool Reaches(DependencyObject element, IRegionManager manager)
        {
            for (var current = element; current != null; current = LogicalTreeHelper.GetParent(current) ?? (current as FrameworkElement)?.TemplatedParent)
            {
                if (ReferenceEquals(GetRegionManager(current), manager))
                {
                    return true;
                }
            }

            return false;
        }

        private static DependencyObject ParentOf(DependencyObject element) =>
            LogicalTreeHelper.GetParent(element) ?? (element is Visual ? VisualTreeHelper.GetParent(element) : null);
    }
}

namespace Prism.Mvvm
{
    /// <summary>AutoWireViewModel="True" gives a view the view model that <see cref="ViewModelLocationProvider"/> finds.</summary>
    public static class ViewModelLocator
    {
        public static readonly DependencyProperty AutoWireViewModelProperty = DependencyProperty.RegisterAttached(
            "AutoWireViewModel", typeof(bool?), typeof(ViewModelLocator), new PropertyMetadata(null, OnAutoWireViewModelChanged));

        public static bool? GetAutoWireViewModel(DependencyObject obj) => (bool?)obj.GetValue(AutoWireViewModelProperty);

        public static void SetAutoWireViewModel(DependencyObject obj, bool? value) => obj.SetValue(AutoWireViewModelProperty, value);

        private static void OnAutoWireViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is true)
            {
                ViewModelLocationProvider.AutoWireViewModelChanged(d, (view, viewModel) => ((FrameworkElement)view).DataContext = viewModel);
            }
        }
    }
}
