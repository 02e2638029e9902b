/*
 * Content control whose IsEnabled ignores a disabled parent: the identity coerce callback keeps
 * its own value, default true.
 */
using System.Windows.Controls;

namespace PelvaZo.Views.CustomControls;

public class DisableIsEnabledInheritance : ContentControl
{
    static DisableIsEnabledInheritance()
    {
        IsEnabledProperty.OverrideMetadata(
            typeof(DisableIsEnabledInheritance),
            new System.Windows.UIPropertyMetadata(true, (_, __) => { }, (_, x) => x));
    }
}
