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
        private static readonly List<WeakReference<FrameworkElement>> s_pendingRegions = new();
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IRegion, FrameworkElement> s_hosts = new();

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

        /// <summary>Creates the regions whose elements now have a region manager above them.</summary>
        public static void UpdateRegions()
        {
            List<FrameworkElement> pending;
            lock (s_pendingRegions)
            {
                s_pendingRegions.RemoveAll(r => !r.TryGetTarget(out _));
                pending = s_pendingRegions.Select(r => r.TryGetTarget(out var e) ? e : null).Where(e => e != null).ToList();
            }

            pending.ForEach(TryCreateRegion);
        }

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not FrameworkElement element || e.NewValue == null)
            {
                return;
            }

            lock (s_pendingRegions)
            {
                s_pendingRegions.Add(new WeakReference<FrameworkElement>(element));
            }

            element.Loaded += (_, _) => TryCreateRegion(element);
            TryCreateRegion(element);
        }

        private static void TryCreateRegion(FrameworkElement element)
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
                if (!s_hosts.TryGetValue(manager.Regions[name], out var host) || ReferenceEquals(host, element) || Reaches(host, manager))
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
            s_hosts.AddOrUpdate(region, element);
            lock (s_pendingRegions)
            {
                s_pendingRegions.RemoveAll(r => !r.TryGetTarget(out var e) || ReferenceEquals(e, element));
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
