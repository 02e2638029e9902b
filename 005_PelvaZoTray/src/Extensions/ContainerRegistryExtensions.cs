using System.Linq;
using System.Windows.Controls;
using Prism.Ioc;
using Prism.Mvvm;

namespace PelvaZo.Tray.Extensions;

/// <summary>
/// Provides extension methods for <see cref="IContainerRegistry"/> to simplify the registration
/// of notification-related components, such as user controls and their view models, for use in
/// dependency injection scenarios.
/// </summary>
/// <remarks>
/// These extensions are intended to streamline the process of registering notification UI
/// components and associating them with their corresponding view models, ensuring that notification
/// views are properly resolved and displayed via the container. All methods are static and operate on
/// instances of <see cref="IContainerRegistry"/>. Use these methods during composition root configuration
/// to register notification components consistently across the application.
/// </remarks>
public static class ContainerRegistryExtensions
{
    /// <summary>
    /// Registers a notification component of the specified type for use with the container.
    /// </summary>
    /// <remarks>The component is registered under its type name so that it can be resolved by name.</remarks>
    /// <typeparam name="T">The type of notification component to register. Must derive from <see cref="ContentControl"/>.</typeparam>
    /// <param name="containerRegistry">The container registry used to register notification components. Must not be null.</param>
    public static void RegisterForNotification<T>(
        this IContainerRegistry containerRegistry)
        where T : ContentControl
    {
        // Registering under object with the type name as key lets the view be resolved by that
        // short name, for example when navigating to it.
        var type = typeof(T);
        // Two views whose class names match but whose namespaces differ would share this key.
        containerRegistry.Register(typeof(object), type, type.Name);
    }

    /// <summary>
    /// Registers a notification view and its associated view model with the specified container registry.
    /// </summary>
    /// <remarks>This method simplifies the registration of notification-related components,
    /// ensuring that the view and view model are correctly linked and made available for dependency
    /// injection. Use this method during application startup to enable notification views to be
    /// resolved and displayed as needed.</remarks>
    /// <typeparam name="TView">The type of the notification view. Must derive from <see cref="ContentControl"/>.</typeparam>
    /// <typeparam name="TViewModel">The type of the view model associated with the notification view.</typeparam>
    /// <param name="containerRegistry">The container registry used to register the notification view and its view model. Cannot be null.</param>
    public static void RegisterForNotification<TView, TViewModel>(
        this IContainerRegistry containerRegistry)
        where TView : ContentControl
    {
        var type = typeof(TView);
        // The view model is keyed by the view's full type name, while the view itself is keyed by
        // its short name on the next line.
        ViewModelLocationProvider.Register(type.ToString(), typeof(TViewModel));
        // This matches the single-type overload, so both overloads resolve views the same way.
        containerRegistry.Register(typeof(object), type, type.Name);
    }
}
