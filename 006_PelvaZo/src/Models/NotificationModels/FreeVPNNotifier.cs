/*
 * Turns each free-VPN bandwidth update into a quota status and adds a notification only when that
 * status changes. This happens only for users without paid VPN features whose free VPN is
 * available. _status holds the last status seen and starts as Available, so a first update that is
 * still Available reports nothing.
 */
using PelvaZo.Core;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Dto.VPN;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Notifications;

namespace PelvaZo.Models.NotificationModels
{
    /// <summary>
    /// Tells free VPN users when their monthly data is almost used up, used up, and available again.
    /// Each state is reported once when it is entered.
    /// </summary>
    public class FreeVPNNotifier
    {
        /// <summary>
        /// Share of the quota from which the data counts as almost used up.
        /// </summary>
        private const double ALMOST_OVER_RATIO = 0.9;

        private readonly ILicenseService _licenseService;
        private readonly INotificationsManager _notificationsManager;
        private FreeVpnQuotaStatus _status = FreeVpnQuotaStatus.Available;

        public FreeVPNNotifier(IVPNService vpnService, ILicenseService licenseService, INotificationsManager notificationsManager)
        {
            _licenseService = licenseService;
            _notificationsManager = notificationsManager;
            vpnService.FreeBandwidthDataChanged += OnFreeBandwidthDataChanged;
        }

        private static FreeVpnQuotaStatus GetQuotaStatus(FreeBandwidthData data)
        {
            // A missing update or a zero limit gives UnableToReportQuotaUsage. This keeps a zero
            // limit from counting every byte as over.
            if (data is null || data.BytesQuotaLimit == 0)
            {
                return FreeVpnQuotaStatus.UnableToReportQuotaUsage;
            }

            // Cloud usage and pending local bytes are summed before comparing. For example, 600
            // plus 300 gives 900 used.
            var used = data.BytesUsedCloud + data.BytesPendingLocal;
            if (used >= data.BytesQuotaLimit)
            {
                return FreeVpnQuotaStatus.Over;
            }

            // With a limit of 1000, a used total of 1000 or more is Over, 900 to 999 is
            // AlmostOver, and below 900 is Available.
            return used >= data.BytesQuotaLimit * ALMOST_OVER_RATIO ? FreeVpnQuotaStatus.AlmostOver : FreeVpnQuotaStatus.Available;
        }

        private void OnFreeBandwidthDataChanged(FreeBandwidthData data)
        {
            if (_licenseService.HasVPNFeatures || _licenseService.FreeVpnStatus != FreeVpnStatus.Available)
            {
                return;
            }

            var status = GetQuotaStatus(data);
            // An unreportable update leaves _status as it was. When data returns in the same
            // state, nothing is sent again.
            if (status == FreeVpnQuotaStatus.UnableToReportQuotaUsage || status == _status)
            {
                return;
            }

            var previous = _status;
            _status = status;
            // A return to Available is reported as Restored only when coming from Over. Dropping
            // from AlmostOver to Available sends nothing. Over and AlmostOver are reported as
            // themselves.
            var notified = status == FreeVpnQuotaStatus.Available
                ? (previous == FreeVpnQuotaStatus.Over ? FreeVpnQuotaStatus.Restored : (FreeVpnQuotaStatus?)null)
                : status;
            if (notified.HasValue)
            {
                _notificationsManager.Add(new FreeVPNBandwidthNotification(nameof(FreeVPNNotifier), notified.Value));
            }
        }
    }
}
