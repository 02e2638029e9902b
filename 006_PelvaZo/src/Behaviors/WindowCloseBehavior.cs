/*
 * Turns the window's system close request, such as the title-bar close button, the system menu or
 * Alt+F4, into execution of a bound command instead of the default close. Once the native handle
 * exists, a message hook is installed on the window's HwndSource. The hook is removed when the
 * window begins closing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Microsoft.Xaml.Behaviors;

namespace PelvaZo.Behaviors;

public class WindowCloseBehavior : Behavior<Window>
{
	#region Public 
	public static readonly DependencyProperty CloseWindowCommandProperty = DependencyProperty.Register(nameof(CloseWindowCommand), typeof(ICommand), typeof(WindowCloseBehavior));
	public ICommand CloseWindowCommand
	{
		get => (ICommand)this.GetValue(CloseWindowCommandProperty);
		set => this.SetValue(CloseWindowCommandProperty, value);
	}

	protected override void OnAttached()
	{
		base.OnAttached();
		// The hook has to wait for SourceInitialized because the native window handle does not
		// exist before then.
		WeakEventManager<Window, EventArgs>.AddHandler(AssociatedObject, nameof(Window.SourceInitialized), OnSourceInitialized);
		WeakEventManager<Window, System.ComponentModel.CancelEventArgs>.AddHandler(AssociatedObject, nameof(Window.Closing), Closing);
	}

	#endregion

	#region Private

	private void OnSourceInitialized(object sender, EventArgs e)
	{
		if (sender is not Window window)
		{
			return;
		}

		_hwndSource = HwndSource.FromHwnd(new WindowInteropHelper(window).Handle);
		_hwndSource.AddHook(WndProc);
	}

	private void Closing(object sender, System.ComponentModel.CancelEventArgs e)
	{
		if (sender is not Window)
		{
			return;
		}

		// Removing the hook here means messages that arrive after closing has begun are no longer
		// intercepted.
		_hwndSource?.RemoveHook(WndProc);
	}

	private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		//intercept system level close message and route it to the close command
		if (msg == WM_SYSCOMMAND && (wParam.ToInt32() & 0xFFF0) == SC_CLOSE)
		{
			CloseWindowCommand.Execute(null);
			handled = true;
		}

		return IntPtr.Zero;
	}

	private HwndSource _hwndSource;
	/// <summary>
	/// Win32 identifiers for a system-menu command message and for its close action.
	/// </summary>
	private const int WM_SYSCOMMAND = 274;
	private const int SC_CLOSE = 61536;
	#endregion
}
