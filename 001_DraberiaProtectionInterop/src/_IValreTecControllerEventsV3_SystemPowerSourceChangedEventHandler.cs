namespace Draberia.Protection.Interop
{
    /// <summary>The definition of the SystemPowerSourceChanged event.</summary>
    /// <param name="a">A boolean.</param>
    public delegate void _IValreTecControllerEventsV3_SystemPowerSourceChangedEventHandler(bool a);
}
