/*
 * Declares the step count, current step and step offset that a wizard progress display binds to,
 * as integer dependency properties that default to 0. No change callback or coercion is
 * registered, so any int values are stored exactly as given. That includes negative numbers or a
 * current step beyond the step count.
 */
using System.Windows;

namespace PelvaZo.Views.CustomControls
{
    public partial class WizardProgressControl
    {
        public static readonly DependencyProperty StepCountProperty =
        DependencyProperty.Register(nameof(StepCount), typeof(int), typeof(WizardProgressControl),
            new PropertyMetadata(0));

        public static readonly DependencyProperty CurrentStepProperty =
        DependencyProperty.Register(nameof(CurrentStep), typeof(int), typeof(WizardProgressControl),
            new PropertyMetadata(0));

        public static readonly DependencyProperty StepOffsetProperty =
        DependencyProperty.Register(nameof(StepOffset), typeof(int), typeof(WizardProgressControl),
            new PropertyMetadata(0));

        public WizardProgressControl()
        {
            InitializeComponent();
        }

        public int StepCount
        {
            get => (int)GetValue(StepCountProperty);
            set => SetValue(StepCountProperty, value);
        }

        public int CurrentStep
        {
            get => (int)GetValue(CurrentStepProperty);
            set => SetValue(CurrentStepProperty, value);
        }

        public int StepOffset
        {
            get => (int)GetValue(StepOffsetProperty);
            set => SetValue(StepOffsetProperty, value);
        }
    }
}
