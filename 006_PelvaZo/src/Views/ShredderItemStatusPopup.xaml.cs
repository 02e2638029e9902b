/*
 * Plays an opening storyboard on PopupElement when the ShredderItemStatus grid gets mouse hover or
 * keyboard focus, and a closing storyboard when the hover or the focus ends. The five dependency
 * properties hold the text and the icon's size, style and brush as values that can be bound or
 * styled. The constructor calls InitializeComponent before it wires the events, because the grid
 * exists only after the markup has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace PelvaZo.Views
{
    /// <summary>
    /// Interaction logic for ShredderItemStatusPopup.xaml
    /// </summary>
    public partial class ShredderItemStatusPopup : UserControl
    {
        /// <summary>
        /// The property is typed object rather than string, so a caller can pass any content; it
        /// defaults to null.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text), typeof(object), typeof(ShredderItemStatusPopup), new UIPropertyMetadata(null));

        /// <summary>
        /// The default must be written as 14.0 because WPF checks it against the registered double
        /// type, and an int literal would make registration throw.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty = DependencyProperty.Register(
            nameof(IconWidth), typeof(double), typeof(ShredderItemStatusPopup), new UIPropertyMetadata(14.0));

        public static readonly DependencyProperty IconHeightProperty = DependencyProperty.Register(
            nameof(IconHeight), typeof(double), typeof(ShredderItemStatusPopup), new UIPropertyMetadata(14.0));

        public static readonly DependencyProperty IconStyleProperty = DependencyProperty.Register(
            nameof(IconStyle), typeof(Style), typeof(ShredderItemStatusPopup), new UIPropertyMetadata(null));

        public static readonly DependencyProperty IconColorProperty = DependencyProperty.Register(
            nameof(IconColor), typeof(SolidColorBrush), typeof(ShredderItemStatusPopup),
            new PropertyMetadata(null));

        public ShredderItemStatusPopup()
        {
            InitializeComponent();

            // These are weak subscriptions, so the grid's events hold no strong reference that
            // keeps this control alive.
            WeakEventManager<Grid, MouseEventArgs>.AddHandler(ShredderItemStatus, "MouseEnter", OnMouseEnter);
            WeakEventManager<Grid, MouseEventArgs>.AddHandler(ShredderItemStatus, "MouseLeave", OnMouseLeave);
            // Focus events give keyboard users the same popup. Each event acts on its own, so
            // moving the mouse away closes the popup even while the grid still holds focus.
            WeakEventManager<Grid, KeyboardFocusChangedEventArgs>.AddHandler(ShredderItemStatus, "GotKeyboardFocus",
                OnGotKeyboardFocus);
            WeakEventManager<Grid, KeyboardFocusChangedEventArgs>.AddHandler(ShredderItemStatus, "LostKeyboardFocus",
                OnLostKeyboardFocus);
        }

        public object Text
        {
            get => GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public double IconWidth
        {
            get => (double)GetValue(IconWidthProperty);
            set => SetValue(IconWidthProperty, value);
        }

        public double IconHeight
        {
            get => (double)GetValue(IconHeightProperty);
            set => SetValue(IconHeightProperty, value);
        }

        public Style IconStyle
        {
            get => (Style)GetValue(IconStyleProperty);
            set => SetValue(IconStyleProperty, value);
        }

        public SolidColorBrush IconColor
        {
            get=> (SolidColorBrush)GetValue(IconColorProperty);
            set => SetValue(IconColorProperty, value);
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
        }

        private void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            ClosePopupAnimation();
        }

        private void OpenPopupAnimation()
        {
            // TryFindResource searches up the element tree and then the application resources, and
            // it returns null instead of throwing when the key is missing.
            var storboard = TryFindResource("OpenPopupStoryBoard") as Storyboard;

            // The single-argument BeginStoryboard uses SnapshotAndReplace, so a close that starts
            // during an open animation continues from the current animated values.
            PopupElement.BeginStoryboard(storboard);
        }

        private void ClosePopupAnimation()
        {
            var storyboard = TryFindResource("ClosePopupStoryBoard") as Storyboard;

            PopupElement.BeginStoryboard(storyboard);
        }
    }
}
