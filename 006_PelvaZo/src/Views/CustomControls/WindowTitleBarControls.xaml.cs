/*
 * Drives a custom title bar's minimize, maximize, restore and close buttons for the window given
 * through MainWindow. Setting MainWindow moves a StateChanged subscription from the old window to
 * the new one and refreshes which of the maximize and restore buttons is shown. Every later state
 * change of that window refreshes the buttons again. The size buttons set WindowState directly,
 * while closing is delegated to the bound CloseWindowCommand.
 */
using System;
using System.Windows;
using System.Windows.Input;
using PelvaZo.Core.Models;

namespace PelvaZo.Views.CustomControls
{
    public partial class WindowTitleBarControls
    {
        /// <summary>
        /// The weak subscription lets the window raise StateChanged without keeping this control
        /// alive. Removing the handler from the old window first means only one window's changes
        /// drive the buttons. Setting MainWindow to null only unsubscribes and leaves the buttons
        /// as they were.
        /// </summary>
        public static readonly DependencyProperty MainWindowProperty =
            DependencyProperty.Register(
                nameof(MainWindow),
                typeof(Window),
                typeof(WindowTitleBarControls),
                new PropertyMetadata((dependencyObject, args) =>
                {
                    if (dependencyObject is not WindowTitleBarControls windowTitleBarControls) return;

                    if (args.OldValue is Window oldWindow)
                    {
                        WeakEventManager<Window, EventArgs>.RemoveHandler(oldWindow, nameof(Window.StateChanged), windowTitleBarControls.OnMainWindowStateChanged);
                    }
                    if (args.NewValue is Window newWindow)
                    {
                        WeakEventManager<Window, EventArgs>.AddHandler(newWindow, nameof(Window.StateChanged), windowTitleBarControls.OnMainWindowStateChanged);
                        windowTitleBarControls.RefreshMaximizeRestoreButton();
                    }
                }));

        public static readonly DependencyProperty CloseWindowCommandProperty =
            DependencyProperty.Register(nameof(CloseWindowCommand), typeof(ICommand), typeof(WindowTitleBarControls));

        public WindowTitleBarControls()
        {
            InitializeComponent();
        }

        public Window MainWindow
        {
            get => (Window)GetValue(MainWindowProperty);
            set => SetValue(MainWindowProperty, value);
        }

        public ICommand CloseWindowCommand
        {
            get => (ICommand)GetValue(CloseWindowCommandProperty);
            set => SetValue(CloseWindowCommandProperty, value);
        }

        private void OnMainWindowStateChanged(object sender, EventArgs e)
        {
            RefreshMaximizeRestoreButton();
        }

        private void OnCloseButtonClick(object sender, RoutedEventArgs e)
        {
            // Execute is called with a null parameter and without a CanExecute check here. Nothing
            // happens when no command is bound.
            CloseWindowCommand?.Execute(null);
        }

        /// <summary>
        /// Each size handler writes WindowState only when it differs. The resulting StateChanged
        /// then reaches OnMainWindowStateChanged, which swaps the maximize and restore buttons.
        /// </summary>
        private void OnMinimizeButtonClick(object sender, RoutedEventArgs e)
        {
            if (MainWindow?.WindowState != WindowState.Minimized)
            {
                MainWindow!.WindowState = WindowState.Minimized;
            }
        }

        private void OnMaximizeButtonClick(object sender, RoutedEventArgs e)
        {
            if (MainWindow?.WindowState != WindowState.Maximized)
            {
                MainWindow!.WindowState = WindowState.Maximized;
            }
        }

        private void OnRestoreButtonClick(object sender, RoutedEventArgs e)
        {
            if (MainWindow?.WindowState != WindowState.Normal)
            {
                MainWindow!.WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// Exactly one of the two buttons is visible: restore while the window is maximized,
        /// otherwise maximize, including when no window is set.
        /// </summary>
        private void RefreshMaximizeRestoreButton()
        {
            if (MainWindow?.WindowState == WindowState.Maximized)
            {
                maximizeButton.Visibility = Visibility.Collapsed;
                restoreButton.Visibility = Visibility.Visible;
            }
            else
            {
                maximizeButton.Visibility = Visibility.Visible;
                restoreButton.Visibility = Visibility.Collapsed;
            }
        }
    }
}
