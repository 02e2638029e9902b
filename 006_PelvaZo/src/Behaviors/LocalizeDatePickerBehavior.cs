using Microsoft.Xaml.Behaviors;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Markup;

namespace PelvaZo.Behaviors;

public class LocalizeDatePickerBehavior : Behavior<DatePicker>
{
    /// <summary>Called after the behavior is attached to an AssociatedObject.</summary>
    /// <remarks>
    /// Override this to hook up functionality to the AssociatedObject.
    /// </remarks>
    protected override void OnAttached()
    {
        base.OnAttached();

        // InstalledUICulture is the language the OS was installed with, not the thread's current
        // culture; an empty name leaves the picker's Language unchanged.
        var uiCultureName = CultureInfo.InstalledUICulture.Name;
        if (string.IsNullOrEmpty(uiCultureName))
        {
            return;
        }
        AssociatedObject.Language = XmlLanguage.GetLanguage(uiCultureName);
    }
}
