namespace Draberia.Protection.Interop
{
    /// <summary>The definition of the SystemPowerIdleChanged event.</summary>
    /// <param name="a">A boolean.</param>
    public delegate void _IValreTecControllerEventsV3_SystemPowerIdleChangedEventHandler(bool a);
}
