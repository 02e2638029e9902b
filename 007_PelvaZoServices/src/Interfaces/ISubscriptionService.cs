/*
 * Answers whether the expiration modal or the auto-renew-failed dialog should be shown, and which
 * type of auto-renew-failed dialog applies.
 */
using PelvaZo.Core.Enums;

namespace PelvaZo.Services.Interfaces;

public interface ISubscriptionService
{
    bool ShowSubscriptionExpirationModal();
    bool ShowAutoRenewFailedDialog();
    AutoRenewFailedDialogType AutoRenewFailedDialogType { get; }
}
