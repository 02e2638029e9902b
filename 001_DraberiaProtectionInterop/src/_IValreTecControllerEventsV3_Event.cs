namespace Draberia.Protection.Interop
{
    /// <summary>Event interface to attach to.</summary>
    public interface _IValreTecControllerEventsV3_Event
    {
        /// <summary>Custom event to receive SystemPowerIdleChanged events. You can attach more than one to this event.</summary>
        event _IValreTecControllerEventsV3_SystemPowerIdleChangedEventHandler SystemPowerIdleChanged;

        /// <summary>Custom event to receive SystemPowerSourceChanged events. You can attach more than one to this event.</summary>
        event _IValreTecControllerEventsV3_SystemPowerSourceChangedEventHandler SystemPowerSourceChanged;
    }
}
