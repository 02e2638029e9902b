using System;
using Prism.Mvvm;

namespace PelvaZo.Services.Helpers;

/// <summary>
/// Prism bindable base with a helper for raising several property changes at once.
/// </summary>
public abstract class BindableBaseEx : BindableBase
{
    /// <summary>
    /// Notifies listeners that multiple properties of this instance have changed.
    /// </summary>
    /// <param name="propertyNames">
    /// Names of the properties that changed.
    /// </param>
    /// <exception cref="ArgumentNullException">propertyNames</exception>
    protected void RaisePropertiesChanged(params string[] propertyNames)
    {
        // Throws on a null array. An empty array raises nothing.
        ArgumentNullException.ThrowIfNull(propertyNames);

        foreach (var propertyName in propertyNames)
        {
            // One notification per name, in the order given.
            RaisePropertyChanged(propertyName);
        }
    }
}
