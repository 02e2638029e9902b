/*
 * Record of public fields for one notification: starting, ending and shown day numbers, target,
 * type, license alert level and two display flags.
 */
using Draberia.Protection.Interop;
using System;

namespace PelvaZo.Services.Dto
{
    public record NotificationDetails
    {
        public int EndingDay;

        public _LicenseAlertLevel LicenseAlertLevel;

        public bool ShowIfUiVisible;

        public int ShownOnDay;

        public bool ShowRepeatedly;

        public int StartingDay;

        public _NotificationTarget Target;

        public _NotificationType Type;
    }
}
