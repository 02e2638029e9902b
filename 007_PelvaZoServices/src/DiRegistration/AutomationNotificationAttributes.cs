using System;
using PelvaZo.Services.Dto.Notifications;

namespace PelvaZo.Services.DiRegistration;

/// <summary>
/// Marks the notification constructor that automation uses to build a test notification for the
/// listed targets.
/// </summary>
[AttributeUsage(AttributeTargets.Constructor)]
public class AutomationNotificationTargetAttribute : Attribute
{
    public AutomationNotificationTargetAttribute(params NotificationAutomationTarget[] targets)
    {
        Targets = targets ?? [];
    }

    public NotificationAutomationTarget[] Targets { get; }
}

/// <summary>
/// The value automation passes to the constructor parameter called Name. With no targets it
/// applies to every target of the constructor, otherwise only to the listed ones.
/// </summary>
[AttributeUsage(AttributeTargets.Constructor, AllowMultiple = true)]
public class AutomationNotificationSetupParameterAttribute : Attribute
{
    public AutomationNotificationSetupParameterAttribute(params NotificationAutomationTarget[] targets)
    {
        Targets = targets ?? [];
    }

    public AutomationNotificationSetupParameterAttribute(string name, object value, params NotificationAutomationTarget[] targets)
        : this(targets)
    {
        Name = name;
        Value = value;
    }

    public NotificationAutomationTarget[] Targets { get; }
    public string Name { get; set; }
    public object Value { get; set; }

    public virtual object GetValue() => Value;
}

/// <summary>
/// Supplies the rootTelemetry parameter of an automation-built notification.
/// </summary>
[AttributeUsage(AttributeTargets.Constructor)]
public class AutomationNotificationSetupTelemetryParameterAttribute : AutomationNotificationSetupParameterAttribute
{
    public AutomationNotificationSetupTelemetryParameterAttribute() : base("rootTelemetry", "Automation")
    {
    }
}
