/*
 * Refreshes one binding on the attached element when the system time or time-zone setting changes,
 * so that displayed times are re-evaluated. The attach and detach hooks weakly register the Loaded
 * and Unloaded handlers. Loaded subscribes to the system time-change event and Unloaded
 * unsubscribes from it. The cached local zone lets Loaded catch up on a zone change that happened
 * while the element was unloaded.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;
using Microsoft.Win32;
using Microsoft.Xaml.Behaviors;

namespace PelvaZo.Behaviors;

public class TimeAwareBehavior : Behavior<FrameworkElement>
{
	#region Public 

	/// <summary>
	/// Name of the target dependency property whose binding gets refreshed; it defaults to empty,
	/// which makes OnTimeChanged do nothing.
	/// </summary>
	public static readonly DependencyProperty PropertyNameProperty = DependencyProperty.Register(nameof(PropertyName), typeof(string), typeof(TimeAwareBehavior), new PropertyMetadata(string.Empty));
	public string PropertyName
	{
		get => (string)this.GetValue(PropertyNameProperty);
		set => this.SetValue(PropertyNameProperty, value);
	}

	protected override void OnAttached()
	{
		base.OnAttached();
		WeakEventManager<FrameworkElement, RoutedEventArgs>.AddHandler(AssociatedObject, nameof(AssociatedObject.Loaded), Loaded);
		WeakEventManager<FrameworkElement, RoutedEventArgs>.AddHandler(AssociatedObject, nameof(AssociatedObject.Unloaded), Unloaded);
	}

	protected override void OnDetaching()
	{
		base.OnDetaching();
		WeakEventManager<FrameworkElement, RoutedEventArgs>.RemoveHandler(AssociatedObject, nameof(AssociatedObject.Loaded), Loaded);
		WeakEventManager<FrameworkElement, RoutedEventArgs>.RemoveHandler(AssociatedObject, nameof(AssociatedObject.Unloaded), Unloaded);
	}

	#endregion

	#region Private

	private void Loaded(object sender, RoutedEventArgs e)
	{
		SystemEvents.TimeChanged += OnTimeChanged;

		// Compares against the zone recorded at the last refresh or at construction, so a changed
		// zone triggers an immediate refresh on reload.
		if (!TimeZoneInfo.Local.Equals(_timeZoneInfo))
		{
			OnTimeChanged(null, EventArgs.Empty);
		}
	}

	private void Unloaded(object sender, RoutedEventArgs e)
	{
		SystemEvents.TimeChanged -= OnTimeChanged;
	}

	private void OnTimeChanged(object sender, EventArgs e)
	{
		_timeZoneInfo = TimeZoneInfo.Local;
		if (AssociatedObject == null)
		{
			return;
		}

		if (string.IsNullOrEmpty(PropertyName))
		{
			return;
		}

		// The name is resolved against the element's runtime type, and UpdateTarget only re-reads
		// the binding that is already there; no new binding is created.
		DependencyPropertyDescriptor dpd = DependencyPropertyDescriptor.FromName(PropertyName, AssociatedObject.GetType(), AssociatedObject.GetType());

		BindingOperations.GetBindingExpression(AssociatedObject, dpd.DependencyProperty)?.UpdateTarget();
	}

	/// <summary>
	/// The zone last seen, set at construction and updated on every refresh.
	/// </summary>
	private TimeZoneInfo _timeZoneInfo = TimeZoneInfo.Local;

	#endregion
}
