/*
 * Forces a window to render in software when UseSoftwareAcceleration is true. On attach it
 * subscribes to the window's SourceInitialized event, which fires once the native window handle
 * exists and an HwndSource can be found for it. It then switches that source's composition target
 * to software-only rendering. The flag is read only at that moment, so changing it afterward does
 * not affect the window.
 */
using Microsoft.Xaml.Behaviors;
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace PelvaZo.Behaviors;

public class HardwareAccelerationBehavior : Behavior<Window>
{
    public static readonly DependencyProperty UseSoftwareAccelerationProperty =
        DependencyProperty.Register(nameof(UseSoftwareAcceleration), typeof(bool), typeof(HardwareAccelerationBehavior));

    public bool UseSoftwareAcceleration
    {
        get => (bool)GetValue(UseSoftwareAccelerationProperty);
        set => SetValue(UseSoftwareAccelerationProperty, value);
    }

    protected override void OnAttached()
    {
        // WeakEventManager keeps the window's event from holding a strong reference to this
        // behavior.
        WeakEventManager<Window, EventArgs>.AddHandler(AssociatedObject, nameof(AssociatedObject.SourceInitialized), OnSourceInitialized);
        base.OnAttached();
    }

    private void OnSourceInitialized(object sender, EventArgs e)
    {
        if (sender is not Window window)
        {
            return;
        }

        // FromVisual yields no HwndSource if the window is not hosted in one, and the pattern
        // match then skips the change.
        if (PresentationSource.FromVisual(window) is HwndSource source && UseSoftwareAcceleration)
        {
            source.CompositionTarget.RenderMode = RenderMode.SoftwareOnly;
        }
    }
}
