/*
 * A control with no members of its own, whose look comes from the default style keyed to its type.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views.CustomControls;

public class ThinkingDots : Control
{

    static ThinkingDots() => DefaultStyleKeyProperty.OverrideMetadata(typeof (ThinkingDots), (PropertyMetadata) new FrameworkPropertyMetadata((object) typeof (ThinkingDots)));

}
