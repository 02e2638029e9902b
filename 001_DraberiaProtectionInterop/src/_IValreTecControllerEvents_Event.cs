namespace Draberia.Protection.Interop
{
    /// <summary>Event interface to attach to.</summary>
    public interface _IValreTecControllerEvents_Event
    {
        /// <summary>Custom event to receive ServiceStopping events. You can attach more than one to this event.</summary>
        event _IValreTecControllerEvents_ServiceStoppingEventHandler ServiceStopping;

        /// <summary>Custom event to receive LogLevelChanged events. You can attach more than one to this event.</summary>
        event _IValreTecControllerEvents_LogLevelChangedEventHandler LogLevelChanged;

        /// <summary>Custom event to receive LogFileChanged events. You can attach more than one to this event.</summary>
        event _IValreTecControllerEvents_LogFileChangedEventHandler LogFileChanged;

        /// <summary>Custom event to receive DelayedStartChanged events. You can attach more than one to this event.</summary>
        event _IValreTecControllerEvents_DelayedStartChangedEventHandler DelayedStartChanged;

        /// <summary>Custom event to receive DelayIntervalChanged events. You can attach more than one to this event.</summary>
        event _IValreTecControllerEvents_DelayIntervalChangedEventHandler DelayIntervalChanged;
    }
}
