using PelvaZo.Services.Dto.Notifications;
using System;

namespace PelvaZo.Services.Dto;

// We use record here so we can override the ToString and dump all the values
// This will help display this in debugger to be able to understand the object
[System.Diagnostics.DebuggerDisplay("Weight = {Weight}, Group = {Group}, CanBeReplaced = {CanBeReplaced}, ScheduleCount = {_scheduleCount}, Notification = {Notification}")]
public record NotificationMetadata
{
    /// <summary>
    /// Starts at 1 in the constructor and changes only through Interlocked, so concurrent
    /// increments and decrements are never lost.
    /// </summary>
    private int _scheduleCount;

    /// <summary>
    /// The time stamp is taken in UTC at creation. A with-copy keeps both the stamp and the current
    /// schedule count.
    /// </summary>
    public NotificationMetadata(IRawNotification Notification)
    {
        this.Notification = Notification;
        TimeStamp = DateTime.UtcNow;
        _scheduleCount = 1;
    }

    public IRawNotification Notification { get; init; }

    public int Weight { get; init; }

    public string Group { get; init; }

    public bool HasGroup { get; init; }

    public bool CanRequeue { get; init; }

    public bool CanBeReplaced { get; init; }

    public DateTime TimeStamp { get; init; }

    public int IncrementScheduleCount()
    {
        return System.Threading.Interlocked.Increment(ref _scheduleCount);
    }

    public int DecrementScheduleCount()
    {
        return System.Threading.Interlocked.Decrement(ref _scheduleCount);
    }

    /// <summary>
    /// Replaces the record's generated ToString so the private schedule count is printed too.
    /// </summary>
    public override string ToString()
    {
        return $"Weight: [{Weight}] Group: {Group}, CanBeReplaced: {CanBeReplaced}, ScheduleCount: {_scheduleCount}, Notification: {Notification}";
    }

    /// <summary>
    /// Lets callers unpack only the notification.
    /// </summary>
    public void Deconstruct(out IRawNotification Notification)
    {
        Notification = this.Notification;
    }
}
