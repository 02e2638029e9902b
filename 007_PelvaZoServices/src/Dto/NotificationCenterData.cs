/*
 * Carries one flag, whether notifications are viewed, which new instances set to true.
 */
using System.Text.Json.Serialization;

namespace PelvaZo.Services.Dto;

public class NotificationCenterData
{
    public NotificationCenterData()
    {
        AreNotificationsViewed = true;
    }

    public bool AreNotificationsViewed { get; set; }
}
