using PelvaZo.Services.DiRegistration;

namespace PelvaZo.Services.Dto.Notifications;

/// <summary>
/// Supplies the timeRemaining parameter of an automation-built notification, given in hours,
/// since an attribute cannot hold a TimeSpan.
/// </summary>
[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = true)]
public class AutomationNotificationSetupTimeRemainingAttribute : AutomationNotificationSetupParameterAttribute
{
    public AutomationNotificationSetupTimeRemainingAttribute(double hours, params NotificationAutomationTarget[] targets)
        : base("timeRemaining", hours, targets)
    {
    }

    public override object GetValue() => TimeSpan.FromHours((double)Value);
}
