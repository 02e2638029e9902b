using Prism.Regions;
using System.Linq;

namespace PelvaZo.Tray;

/// <summary>
/// Represents the parameters required to configure and display a tray notification, including its view, navigation
/// context, and display options.
/// </summary>
/// <remarks>Implement this interface to provide custom notification parameters when managing tray
/// notifications in a WPF application. The properties allow specification of the notification's view, navigation
/// parameters, and tray options.</remarks>
public interface ITrayNotificationParameters
{
    /// <summary>
    /// Gets or sets the name of the view to be used for display.
    /// </summary>
    /// <remarks>The view name can be used to select or override the appearance and behavior of the
    /// component when it is displayed. Changing the view name may affect how the component is rendered and its
    /// available features. This property is useful for implementing dynamic UI scenarios where different views can be
    /// selected at runtime.</remarks>
    string ViewName { get; set; }

    /// <summary>
    /// Gets or sets the collection of parameters used for navigation between views.
    /// </summary>
    /// <remarks>Use this property to pass additional data or configuration when navigating to or from
    /// different pages. The parameters are typically set when initiating navigation and can be accessed within the
    /// target page to determine context or initialize state.</remarks>
    NavigationParameters NavigationParameters { get; set; }

    /// <summary>
    /// Gets or sets the configuration options for displaying a tray notification.
    /// </summary>
    /// <remarks>Use this property to control how tray notifications are displayed and behave. Adjust
    /// these options to change notification appearance, animation, or timeout behavior as needed for your
    /// application's requirements.</remarks>
    TrayNotificationOptions? TrayConfiguration { get; set; }
}
