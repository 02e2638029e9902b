/*
 * Turns a Volume of used, purchased and available seat counts into visibility flags and a "+N"
 * label for a row of seats. Assigning Volume runs OnVolumeChanged, which calls UpdateSeats, and
 * that method recomputes every derived property from the new value. At most five used seats are
 * shown one by one, and the rest of the purchased seats are summed into the extra count. WPF does
 * not call the change callback for the registered default Volume.Empty, so the derived flags keep
 * their defaults of false and an empty string until Volume is first assigned.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PelvaZo.Services.Dto;

namespace PelvaZo.Views.CustomControls;

public partial class SubscriptionSeatsVolume : UserControl
{
    public static readonly DependencyProperty ComputerNameProperty = DependencyProperty.Register(nameof (ComputerName), typeof (string), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) string.Empty));
    public static readonly DependencyProperty ComputerLicenseStateProperty = DependencyProperty.Register(nameof (ComputerLicenseState), typeof (SubscriptionSeat.LicenseState), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) SubscriptionSeat.LicenseState.Free));
    /// <summary>
    /// The change callback is the only code path that recomputes the seat flags and text.
    /// </summary>
    public static readonly DependencyProperty VolumeProperty = DependencyProperty.Register(nameof (Volume), typeof (Volume), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) Volume.Empty, new PropertyChangedCallback(OnVolumeChanged)));
    /// <summary>
    /// Each flag turns on one more seat; there is no flag for a first seat.
    /// </summary>
    public static readonly DependencyProperty IsSecondSeatVisibleProperty = DependencyProperty.Register(nameof (IsSecondSeatVisible), typeof (bool), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) false));
    public static readonly DependencyProperty IsThirdSeatVisibleProperty = DependencyProperty.Register(nameof (IsThirdSeatVisible), typeof (bool), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) false));
    public static readonly DependencyProperty IsForthSeatVisibleProperty = DependencyProperty.Register(nameof (IsForthSeatVisible), typeof (bool), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) false));
    public static readonly DependencyProperty IsFifthSeatVisibleProperty = DependencyProperty.Register(nameof (IsFifthSeatVisible), typeof (bool), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) false));
    public static readonly DependencyProperty IsExtraSeatsVisibleProperty = DependencyProperty.Register(nameof (IsExtraSeatsVisible), typeof (bool), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) false));
    public static readonly DependencyProperty IsExtraSeatsAvailableProperty = DependencyProperty.Register(nameof (IsExtraSeatsAvailable), typeof (bool), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) false));
    public static readonly DependencyProperty ExtraSeatsTextProperty = DependencyProperty.Register("ExtraSeatsText", typeof (string), typeof (SubscriptionSeatsVolume), new PropertyMetadata((object) string.Empty));

    public SubscriptionSeatsVolume() => InitializeComponent();

    public string ComputerName
    {
        get => (string) GetValue(ComputerNameProperty);
        set => SetValue(ComputerNameProperty, value);
    }

    public SubscriptionSeat.LicenseState ComputerLicenseState
    {
        get => (SubscriptionSeat.LicenseState) GetValue(ComputerLicenseStateProperty);
        set => SetValue(ComputerLicenseStateProperty, value);
    }

    public Volume Volume
    {
        get => (Volume) GetValue(VolumeProperty);
        set => SetValue(VolumeProperty, value);
    }

    public bool IsSecondSeatVisible
    {
        get => (bool) GetValue(IsSecondSeatVisibleProperty);
        // The CLR setter is private, and UpdateSeats assigns these derived values.
        private set => SetValue(IsSecondSeatVisibleProperty, value);
    }

    public bool IsThirdSeatVisible
    {
        get => (bool) GetValue(IsThirdSeatVisibleProperty);
        private set => SetValue(IsThirdSeatVisibleProperty, value);
    }

    public bool IsForthSeatVisible
    {
        get => (bool) GetValue(IsForthSeatVisibleProperty);
        private set => SetValue(IsForthSeatVisibleProperty, value);
    }

    public bool IsFifthSeatVisible
    {
        get => (bool) GetValue(IsFifthSeatVisibleProperty);
        private set => SetValue(IsFifthSeatVisibleProperty, value);
    }

    public bool IsExtraSeatsVisible
    {
        get => (bool) GetValue(IsExtraSeatsVisibleProperty);
        private set => SetValue(IsExtraSeatsVisibleProperty, value);
    }

    public bool IsExtraSeatsAvailable
    {
        get => (bool) GetValue(IsExtraSeatsAvailableProperty);
        private set => SetValue(IsExtraSeatsAvailableProperty, value);
    }

    public string ExtraSeatsText
    {
        get => (string) GetValue(ExtraSeatsTextProperty);
        private set => SetValue(ExtraSeatsTextProperty, value);
    }

    private static void OnVolumeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (!(d is SubscriptionSeatsVolume subscriptionSeatsVolume)) 
            return;
        subscriptionSeatsVolume.UpdateSeats();
    }

    private void UpdateSeats()
    {
        // Used seats are capped at five, e.g. Used 7 gives 5, which turns on the second through
        // fifth seat flags.
        int num = Math.Min(Volume.Used, 5);
        // Purchased minus the seats shown: with Used 7 and Purchased 10 this gives 5, which covers
        // used seats past the fifth as well as unused ones; with Used 2 and Purchased 2 it gives
        // 0.
        int seatsCount = Volume.Purchased - num;
        IsSecondSeatVisible = num > 1;
        IsThirdSeatVisible = num > 2;
        IsForthSeatVisible = num > 3;
        IsFifthSeatVisible = num > 4;
        IsExtraSeatsVisible = seatsCount > 0;
        // This depends only on whether Available is non-zero, not on the extra count computed
        // above.
        IsExtraSeatsAvailable = Volume.Available != 0;
        // When there are no extra seats, ExtraSeatsText keeps its previous value, and the hiding
        // is carried by IsExtraSeatsVisible.
        if (!IsExtraSeatsVisible)
            return;
        ExtraSeatsText = string.Format($"+{seatsCount}");
    }
}
