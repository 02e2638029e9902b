/*
 * Defines a WPF user control that exposes three bindable dependency properties: a sequence of step
 * items, a current step number and a spinner flag. Each CLR property only forwards to GetValue and
 * SetValue, so the values live in the dependency property system and can be data-bound or styled
 * from XAML.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PelvaZo.Models;

namespace PelvaZo.Views.CustomControls
{
    public partial class OmniscanProgressControl : UserControl
    {
        public OmniscanProgressControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The default list in the metadata is one instance, shared by every instance of this
        /// control that never sets ItemsSource.
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register(
                nameof(ItemsSource),
                typeof(IEnumerable<OmniscanStepItem>),
                typeof(OmniscanProgressControl),
                new PropertyMetadata(new List<OmniscanStepItem>())
            );
        
        public IEnumerable<OmniscanStepItem> ItemsSource
        {
            get => (IEnumerable<OmniscanStepItem>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        /// <summary>
        /// The default step is 1, and no validation or coercion is registered, so any int is
        /// accepted, including zero or negatives.
        /// </summary>
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register(
                nameof(Step),
                typeof(int),
                typeof(OmniscanProgressControl),
                new PropertyMetadata(1)
            );

        public int Step
        {
            get => (int)GetValue(StepProperty);
            set => SetValue(StepProperty, value);
        }

        public static readonly DependencyProperty ShowSpinnerProperty = DependencyProperty.Register(
                nameof(ShowSpinner),
                typeof(bool),
                typeof(OmniscanProgressControl),
                new PropertyMetadata(false)
            );

        public bool ShowSpinner
        {
            get => (bool)GetValue(ShowSpinnerProperty);
            set => SetValue(ShowSpinnerProperty, value);
        }
    }
}
