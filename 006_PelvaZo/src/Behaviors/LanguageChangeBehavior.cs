/*
 * Refreshes one binding on the attached element whenever the display language reported by an
 * IPoliciesService changes. While the element is loaded, the behavior subscribes to the service's
 * DisplayLanguageChanged event and applies the current language once. On unload it unsubscribes.
 * Each new language code is remembered, and the binding on the property named by PropertyName
 * re-reads its source on the dispatcher.
 */
using Microsoft.Xaml.Behaviors;
using PelvaZo.Services.Interfaces;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace PelvaZo.Behaviors;

public class LanguageChangeBehavior : Behavior<FrameworkElement>
{
    #region Private members

    /// <summary>
    /// Last language code acted on. It starts null and is kept across unload, so reloading with an
    /// unchanged language triggers no refresh.
    /// </summary>
    private string _languageCode;
    #endregion

    #region properties

    /// <summary>
    /// Name of a dependency property on the attached element, looked up on its runtime type; the
    /// empty default makes language changes do nothing.
    /// </summary>
    public static readonly DependencyProperty PropertyNameProperty =
                        DependencyProperty.Register("PropertyName", typeof(string),
                        typeof(LanguageChangeBehavior), new PropertyMetadata(string.Empty));

    public string PropertyName
    {
        get => (string)GetValue(PropertyNameProperty);
        set => SetValue(PropertyNameProperty, value);
    }

    public static readonly DependencyProperty PoliciesServiceProperty =
                DependencyProperty.Register("PoliciesService", typeof(IPoliciesService),
                typeof(LanguageChangeBehavior));

    public IPoliciesService PoliciesService
    {
        get => (IPoliciesService)GetValue(PoliciesServiceProperty);
        set => SetValue(PoliciesServiceProperty, value);
    }
    #endregion

    #region Overrides of Behavior<FrameworkElement>

    /// <summary>Called after the behavior is attached to an AssociatedObject.</summary>
    /// <remarks>
    /// Override this to hook up functionality to the AssociatedObject.
    /// </remarks>
    protected override void OnAttached()
    {
        base.OnAttached();

        // Hooked through WeakEventManager, so the element's events hold this behavior only weakly.
        WeakEventManager<FrameworkElement, RoutedEventArgs>.AddHandler(AssociatedObject, "Loaded", OnLoaded);
        WeakEventManager<FrameworkElement, RoutedEventArgs>.AddHandler(AssociatedObject, "Unloaded", OnUnloaded);
    }

    /// <summary>Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.</summary>
    /// <remarks>
    /// Override this to unhook functionality from the AssociatedObject.
    /// </remarks>
    protected override void OnDetaching()
    {
        base.OnDetaching();

        WeakEventManager<FrameworkElement, RoutedEventArgs>.RemoveHandler(AssociatedObject, "Loaded", OnLoaded);
        WeakEventManager<FrameworkElement, RoutedEventArgs>.RemoveHandler(AssociatedObject, "Unloaded", OnUnloaded);
    }

    #endregion

    #region private methods

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        if (AssociatedObject == null || PoliciesService == null)
        {
            return;
        }

        PoliciesService.DisplayLanguageChanged += OnDisplayLanguageChanged;

        // Applies the current language right away, since the event only reports later changes.
        OnDisplayLanguageChanged(PoliciesService.DisplayLanguage);
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        if (AssociatedObject == null || PoliciesService == null)
        {
            return;
        }

        // Drops the service's reference to this behavior while the element is out of the tree; the
        // next Loaded subscribes again.
        PoliciesService.DisplayLanguageChanged -= OnDisplayLanguageChanged;
    }

    private void OnDisplayLanguageChanged(string languageCode)
    {
        // Comparison ignores case, so "en-US" after "EN-us" is skipped; a null code while none is
        // stored is skipped too.
        if (string.Equals(languageCode, _languageCode, StringComparison.InvariantCultureIgnoreCase))
        {
            return;
        }
        _languageCode = languageCode;

        // BeginInvoke queues the refresh and returns at once, so the update runs later on this
        // behavior's dispatcher, after the raising code has finished.
        Dispatcher.BeginInvoke(new Action(() =>
        {
            if (AssociatedObject == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(PropertyName))
            {
                return;
            }

            var propDescriptor = DependencyPropertyDescriptor.FromName(PropertyName, AssociatedObject.GetType(), AssociatedObject.GetType());

            // UpdateTarget re-reads the bound source so the displayed value is recomputed for the
            // new language; a property without a binding is left alone.
            BindingOperations.GetBindingExpression(AssociatedObject, propDescriptor.DependencyProperty)?.UpdateTarget();
        }));
    }

    #endregion
}
