/*
 * Shows a popup of helper text next to an icon. Pointer hover or keyboard focus on the Infotip
 * grid starts an opening storyboard on PopupElement, and leaving or losing focus starts a closing
 * one. Text is copied as a string into PopupText both when it changes and on Loaded. On keyboard
 * focus the control also raises a UI Automation notification that combines Label and Text for
 * screen readers.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Popup = System.Windows.Controls.Primitives.Popup;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for InfotipPopup.xaml
    /// </summary>
    public partial class InfotipPopup : UserControl
    {
        public InfotipPopup()
        {
            InitializeComponent();

            // WeakEventManager keeps these subscriptions weak, so the event sources do not hold
            // the handlers strongly. The named parts must exist, so InitializeComponent has to run
            // first.
            WeakEventManager<UserControl, RoutedEventArgs>.AddHandler(this, nameof(Loaded), OnLoaded);
            WeakEventManager<Grid, MouseEventArgs>.AddHandler(Infotip, nameof(MouseEnter), OnMouseEnter);
            WeakEventManager<Grid, MouseEventArgs>.AddHandler(Infotip, nameof(MouseLeave), OnMouseLeave);
            WeakEventManager<Grid, KeyboardFocusChangedEventArgs>.AddHandler(Infotip, nameof(GotKeyboardFocus), OnGotKeyboardFocus);
            WeakEventManager<Grid, KeyboardFocusChangedEventArgs>.AddHandler(Infotip, nameof(LostKeyboardFocus), OnLostKeyboardFocus);
        }

        public object Text
        {
            get { return GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Changes are pushed into PopupText through OnTextChanged, and a null value clears the
        /// displayed text.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register(
                nameof(Text), typeof(object), typeof(InfotipPopup),
                new UIPropertyMetadata(null, OnTextChanged)
            );

        public object Label
        {
            get { return GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        /// <summary>
        /// Used only when building the keyboard-focus announcement, and changing it has no other
        /// effect in this class.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register(
                nameof(Label), typeof(object), typeof(InfotipPopup),
                new UIPropertyMetadata(null)
            );

        public double IconWidth
        {
            get { return (double)GetValue(IconWidthProperty); }
            set { SetValue(IconWidthProperty, value); }
        }

        /// <summary>
        /// Icon size in device-independent units, defaulting to 14 by 14 together with IconHeight.
        /// There is no callback, so only bindings react to it.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty =
            DependencyProperty.Register(
                nameof(IconWidth), typeof(double), typeof(InfotipPopup),
                new UIPropertyMetadata(14.0)
            );

        public double IconHeight
        {
            get { return (double)GetValue(IconHeightProperty); }
            set { SetValue(IconHeightProperty, value); }
        }

        public static readonly DependencyProperty IconHeightProperty =
            DependencyProperty.Register(
                nameof(IconHeight), typeof(double), typeof(InfotipPopup),
                new UIPropertyMetadata(14.0)
            );

        /// <summary>
        /// Copies Text into the popup on load in case Text was set before the popup part existed.
        /// Any object is converted with ToString here, as in OnTextChanged.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            PopupText.Text = Text?.ToString();
        }

        private static void OnTextChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            var infotipPopup = dependencyObject as InfotipPopup;
            // PopupText can still be null if Text changes before the named parts are assigned, and
            // in that case OnLoaded copies the value later.
            if ((infotipPopup != null) && (infotipPopup.PopupText != null))
            {
                infotipPopup.PopupText.Text = e.NewValue?.ToString();
            }
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            OpenPopupAnimation();
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            ClosePopupAnimation();
        }

        private void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            OpenPopupAnimation();

            // Announce the label alongside the tooltip text so that screen
            // reader users know what control they are navigating to. Keyboard
            // focus can arrive without ever moving the mouse, so announcing
            // here covers users who do not have pointer events.
            string announcement = string.IsNullOrWhiteSpace(Label?.ToString())
                ? Text?.ToString()
                : $"{Label}. {Text}";
            // Reuses the control's existing automation peer, or creates one when none exists yet,
            // so the notification can still be raised.
            var peer = UIElementAutomationPeer.FromElement(this)
                       ?? UIElementAutomationPeer.CreatePeerForElement(this);
            // Example: Label "Rate" and Text "Per hour" give "Rate. Per hour", while a blank Label
            // gives "Per hour" alone. If the result is blank or null, nothing is announced.
            if (!string.IsNullOrWhiteSpace(announcement))
            {
                // ImportantMostRecent with the fixed activity id "InfotipFocused" asks assistive
                // technology to keep only the latest such notification, so tabbing quickly through
                // several infotips does not queue every announcement.
                peer?.RaiseNotificationEvent(
                    System.Windows.Automation.AutomationNotificationKind.Other,
                    System.Windows.Automation.AutomationNotificationProcessing.ImportantMostRecent,
                    announcement,
                    "InfotipFocused"
                );
            }
        }

        private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ClosePopupAnimation();
        }

        /// <summary>
        /// Storyboards are looked up by key on each call, searching this control's resources and
        /// then upward. BeginStoryboard uses the default snapshot-and-replace handoff, so closing
        /// midway through opening continues from the current animated values.
        /// </summary>
        private void OpenPopupAnimation()
        {
            Storyboard storyboard = TryFindResource("OpenPopupStoryBoard") as Storyboard;
            PopupElement.BeginStoryboard(storyboard);
        }

        private void ClosePopupAnimation()
        {
            Storyboard storyboard = TryFindResource("ClosePopupStoryBoard") as Storyboard;
            PopupElement.BeginStoryboard(storyboard);
        }
    }
}
