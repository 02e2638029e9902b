/*
 * A WPF time field: a text box shows SelectedDateTime in the installed UI culture's short time
 * pattern, and a popup edits a working copy that replaces it only on Apply. Typed text that starts
 * with a digit and parses changes hour and minute at once, keeping the date. Every change to
 * SelectedDateTime flows back to the text box through the property-changed callback, and leaving
 * the field reverts partial text. The popup fields are filled from SelectedDateTime each time it
 * opens, so closing it with Escape discards the spinner edits.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PelvaZo.Views.CustomControls
{
    public partial class TimePicker
    {
        private DateTime _intermediateDateTime;

        public DateTime SelectedDateTime
        {
            get => (DateTime)GetValue(SelectedDateTimeProperty);
            set => SetValue(SelectedDateTimeProperty, value);
        }

        public static readonly DependencyProperty SelectedDateTimeProperty = DependencyProperty.Register(
            nameof(SelectedDateTime), typeof(DateTime), typeof(TimePicker),
            new PropertyMetadata(default(DateTime), OnSelectedDateTimeChanged));

        /// <summary>
        /// The text is rewritten only when it does not already parse to the new hour and minute. So
        /// typed "9:5", which just set 09:05, stays as typed instead of being reformatted under the
        /// cursor.
        /// </summary>
        private static void OnSelectedDateTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TimePicker picker && picker.TimeInput != null &&
                !(DateTime.TryParse(picker.TimeInput.Text, out var shown) &&
                  shown.Hour == picker.SelectedDateTime.Hour && shown.Minute == picker.SelectedDateTime.Minute))
            {
                picker.TimeInput.Text = picker.TimeInputString;
            }
        }

        public TimePicker()
        {
            // Must run before the handlers below are attached, because it creates TimeInput and
            // TimePickerPopup.
            InitializeComponent();
            Loaded += OnLoaded;
            PreviewKeyDown += OnPreviewKeyDown;
            TimePickerPopup.Opened += OnPopupOpened;
            TimeInput.TextChanged += OnTextChanged;
            TimeInput.LostFocus += OnTimeInputLostFocus;
        }

        /// <summary>
        /// A pattern such as "h:mm tt" has no "H", so the 12-hour display and the AM/PM toggle are
        /// used; "HH:mm" gives 24-hour display.
        /// </summary>
        private bool ShowAmPm => !System.Globalization.CultureInfo.InstalledUICulture.DateTimeFormat.ShortTimePattern.Contains("H");
        private string StartHour => _intermediateDateTime.ToString(ShowAmPm ? "hh" : "HH");
        private string StartMinute => _intermediateDateTime.ToString("mm");
        private string AmPm => _intermediateDateTime.ToString("tt");
        private string TimeInputString
        {
            get => SelectedDateTime.ToString(System.Globalization.CultureInfo.InstalledUICulture.DateTimeFormat.ShortTimePattern);
            set
            {
                // Text that does not parse leaves the value unchanged. Only hour and minute are
                // taken, and seconds are dropped: a value at 14:30:45 given "9:05" becomes the
                // same date at 09:05:00.
                if (DateTime.TryParse(value, out var dateTime))
                {
                    SelectedDateTime = SelectedDateTime.Date.AddHours(dateTime.Hour).AddMinutes(dateTime.Minute);
                }
            }
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only closes the popup; the working copy is reloaded on the next open, so nothing
            // unapplied survives.
            if (e.Key == Key.Escape)
            {
                TimePickerPopup.IsOpen = false;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            TimeInput.Text = TimeInputString;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            if (sender is not TextBox textBox)
            {
                return;
            }

            // Text that already shows the time taken (written from SelectedDateTime or on LostFocus)
            // needs no parse.
            if (textBox.Text == TimeInputString)
            {
                return;
            }

            // Only text that starts with a digit and parses as a time is taken; partial text is
            // left for the user to finish and is reverted when the field loses focus.
            if (textBox.Text.Length > 0 && char.IsDigit(textBox.Text[0])){
                if (DateTime.TryParse(textBox.Text, out var time))
                {
                    TimeInputString = textBox.Text;
                }
            }
        }

        private void OnTimeInputLostFocus(object sender, RoutedEventArgs e)
        {
            // On leaving the field the text shows the time taken; partial text gives way to it.
            TimeInput.Text = TimeInputString;
        }

        private void OnPopupOpened(object sender, EventArgs e)
        {
            Keyboard.Focus(ApplyButton);
            // Spinners edit this copy, not SelectedDateTime, until Apply.
            _intermediateDateTime = SelectedDateTime;
            HourDisplay.Text = StartHour;
            MinuteDisplay.Text = StartMinute;
            AmPmDisplay.Text = AmPm;
            AmPmGrid.Visibility = ShowAmPm ? Visibility.Visible : Visibility.Collapsed;
        }

        private void OnHourUpClicked(object sender, RoutedEventArgs e)
        {
            // Adds to the whole DateTime, so 23:00 plus one hour becomes 00:00 on the next day,
            // and Apply keeps that date.
            _intermediateDateTime = _intermediateDateTime.AddHours(1);
            HourDisplay.Text = StartHour;
        }

        private void OnHourDownClicked(object sender, RoutedEventArgs e)
        {
            _intermediateDateTime = _intermediateDateTime.AddHours(-1);
            HourDisplay.Text = StartHour;
        }

        private void OnMinuteUpClicked(object sender, RoutedEventArgs e)
        {
            _intermediateDateTime = _intermediateDateTime.AddMinutes(1);
            MinuteDisplay.Text = StartMinute;
            HourDisplay.Text = StartHour; // in case hour rolled over
        }

        private void OnMinuteDownClicked(object sender, RoutedEventArgs e)
        {
            _intermediateDateTime = _intermediateDateTime.AddMinutes(-1);
            MinuteDisplay.Text = StartMinute;
            HourDisplay.Text = StartHour; // in case hour rolled over
        }

        private void OnAmPmClicked(object sender, RoutedEventArgs e)
        {
            // Moves by twelve hours within the same day: 09:15 becomes 21:15 and 21:15 becomes
            // 09:15.
            _intermediateDateTime = _intermediateDateTime.Hour < 12 ?_intermediateDateTime.AddHours(12) : _intermediateDateTime.AddHours(-12);
            AmPmDisplay.Text = AmPm;
        }

        private void OnApplyClicked(object sender, RoutedEventArgs e)
        {
            // Setting the property fires the change callback first; the explicit write after it
            // gives the text the formatted time in every case.
            SelectedDateTime = _intermediateDateTime;
            TimeInput.Text = TimeInputString;
            TimePickerPopup.IsOpen = false;
        }
    }
}
