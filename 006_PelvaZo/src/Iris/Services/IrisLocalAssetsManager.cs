/*
 * Resolves image URLs to assets in the WPF application's resource dictionary by reducing each URL
 * to a resource key, and builds objects from raw XAML bytes. IsResourceAvailable and
 * CreateResourceFromXaml use a blocking Dispatcher.Invoke when called off the UI thread, while
 * TryGetLocalAsset reads the resources on the calling thread.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using PelvaZo.Services.Iris.Interfaces;

namespace PelvaZo.Iris.Services;

internal class IrisLocalAssetsManager : IIrisLocalAssetsManager
{
    /// <summary>
    /// When the method returns false, asset is always null.
    /// </summary>
    public bool TryGetLocalAsset(string imageUrl, out object asset)
    {
        asset = null;

        if (!this.TryGetResource(imageUrl, out var resource))
        {
            return false;
        }

        asset = resource;
        return true;
    }

    public bool IsResourceAvailable(string imageUrl)
    {
        var resourceName = this.GetResourceNameFromImageUrl(imageUrl);

        // CheckAccess is false on any thread other than the dispatcher's, and Invoke then blocks
        // the caller until the lookup has run on the UI thread.
        if (!Application.Current.Dispatcher.CheckAccess())
        {
            return Application.Current.Dispatcher.Invoke(() => this.IsAvailable(resourceName));
        }

        return this.IsAvailable(resourceName);
    }

    public object CreateResourceFromXaml(byte[] xaml)
    {
        if (!Application.Current.Dispatcher.CheckAccess())
        {
            // WPF objects belong to the thread that created them, so parsing on the dispatcher
            // gives objects the UI can use.
            return Application.Current.Dispatcher.Invoke(() => XamlReader.Load(new MemoryStream(xaml)));
        }

        return XamlReader.Load(new MemoryStream(xaml));
    }

    private bool TryGetResource(string imageUrl, out object resource)
    {
        resource = null;
        var resourceName = this.GetResourceNameFromImageUrl(imageUrl);

        var resources = Application.Current.Resources;

        if (!resources.Contains(resourceName))
        {
            return false;
        }

        resource = resources[resourceName];
        return true;
    }

    private string GetResourceNameFromImageUrl(string imageUrl)
    {
        if (string.IsNullOrEmpty(imageUrl))
        {
            return string.Empty;
        }

        // urls can be like cta_dark_test_test3.xaml or covid/70880_regions_dark.xaml
        var theme = imageUrl.Contains("_dark_") ? "dark" : "light";
        // Examples: "cta_dark_test_test3.xaml" splits on "_dark_" to "test_test3.xaml" and then
        // "test_test3". "covid/70880_regions_dark.xaml" has no "_dark_", so the split on "_light_"
        // keeps the whole string and gives "covid/70880_regions_dark".
        var fileNameOnly = imageUrl.Split($"_{theme}_", StringSplitOptions.None).LastOrDefault();
        return fileNameOnly?.Split(".xaml", StringSplitOptions.None).FirstOrDefault();
    }

    private bool IsAvailable(string resourceName)
    {
        return Application.Current.Resources.Contains(resourceName);
    }
}
