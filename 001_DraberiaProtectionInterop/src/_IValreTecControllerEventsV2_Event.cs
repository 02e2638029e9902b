namespace Draberia.Protection.Interop
{
    /// <summary>Event interface to attach to.</summary>
    public interface _IValreTecControllerEventsV2_Event
    {
        /// <summary>Custom event to receive UIComponentsUpdated events. You can attach more than one to this event.</summary>
        event _IValreTecControllerEventsV2_UIComponentsUpdatedEventHandler UIComponentsUpdated;

        /// <summary>Custom event to receive ShutdownUI events. You can attach more than one to this event.</summary>
        event _IValreTecControllerEventsV2_ShutdownUIEventHandler ShutdownUI;
    }
}
