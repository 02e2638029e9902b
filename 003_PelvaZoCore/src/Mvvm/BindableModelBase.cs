using Prism.Mvvm;

namespace PelvaZo.Core.Mvvm;

/// <summary>
/// A bindable model whose owner can tell the views to read all of its properties again, after
/// changing its values from outside.
/// </summary>
public abstract class BindableModelBase : BindableBase
{
    /// <summary>
    /// An empty property name stands for every property.
    /// </summary>
    public void RaisePropertiesChanged() => RaisePropertyChanged(string.Empty);
}
