/*
 * A user control that exposes bindable values for one subscription seat: whether it is used, the
 * device name and its margin, the device's license state, and whether a device icon is shown. The
 * code-behind only stores these values and does no work of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace PelvaZo.Views.CustomControls;

public partial class SubscriptionSeat : UserControl
{
    /// <summary>
    /// A new seat counts as used unless it is set otherwise.
    /// </summary>
    public static readonly DependencyProperty IsUsedProperty = DependencyProperty.Register(nameof (IsUsed), typeof (bool), typeof (SubscriptionSeat), new PropertyMetadata((object) true));
    /// <summary>
    /// The default is an empty string rather than null, although the setter also accepts null.
    /// </summary>
    public static readonly DependencyProperty DeviceNameProperty = DependencyProperty.Register(nameof (DeviceName), typeof (string), typeof (SubscriptionSeat), new PropertyMetadata((object) string.Empty));
    public static readonly DependencyProperty DeviceNameMarginProperty = DependencyProperty.Register(nameof (DeviceNameMargin), typeof (Thickness), typeof (SubscriptionSeat), new PropertyMetadata((object) new Thickness()));
    /// <summary>
    /// A seat is treated as Free until a state is assigned.
    /// </summary>
    public static readonly DependencyProperty DeviceLicenseStateProperty = DependencyProperty.Register(nameof (DeviceLicenseState), typeof (LicenseState), typeof (SubscriptionSeat), new PropertyMetadata((object) LicenseState.Free));
    public static readonly DependencyProperty ShowDeviceIconProperty = DependencyProperty.Register(nameof (ShowDeviceIcon), typeof (bool), typeof (SubscriptionSeat), new PropertyMetadata((object) true));

    public SubscriptionSeat() => InitializeComponent();

    public bool IsUsed
    {
        get => (bool) GetValue(IsUsedProperty);
        set => SetValue(IsUsedProperty, value);
    }

    public string? DeviceName
    {
        get => (string) GetValue(DeviceNameProperty);
        set => SetValue(DeviceNameProperty, value);
    }

    public Thickness DeviceNameMargin
    {
        get => (Thickness) GetValue(DeviceNameMarginProperty);
        set => SetValue(DeviceNameMarginProperty, value);
    }

    public LicenseState DeviceLicenseState
    {
        get => (LicenseState) GetValue(DeviceLicenseStateProperty);
        set => SetValue(DeviceLicenseStateProperty, value);
    }

    public bool ShowDeviceIcon
    {
        get => (bool) GetValue(ShowDeviceIconProperty);
        set => SetValue(ShowDeviceIconProperty, value);
    }

    /// <summary>
    /// These license states are also used by SubscriptionSeatsVolume for the computer's own state.
    /// </summary>
    public enum LicenseState
    {
        Free,
        Trial,
        Activated,
    }
}
