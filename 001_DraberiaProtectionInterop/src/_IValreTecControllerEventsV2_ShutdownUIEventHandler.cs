namespace Draberia.Protection.Interop
{
    /// <summary>The definition of the ShutdownUI event.</summary>
    public delegate void _IValreTecControllerEventsV2_ShutdownUIEventHandler();
}
