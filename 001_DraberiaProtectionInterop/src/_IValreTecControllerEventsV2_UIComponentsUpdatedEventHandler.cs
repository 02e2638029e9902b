namespace Draberia.Protection.Interop
{
    /// <summary>The definition of the UIComponentsUpdated event.</summary>
    public delegate void _IValreTecControllerEventsV2_UIComponentsUpdatedEventHandler();
}
