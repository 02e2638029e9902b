namespace Draberia.Protection.Interop
{
    /// <summary>The definition of the ServiceStopping event.</summary>
    public delegate void _IValreTecControllerEvents_ServiceStoppingEventHandler();
}
