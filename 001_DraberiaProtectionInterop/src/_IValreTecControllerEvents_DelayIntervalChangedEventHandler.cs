namespace Draberia.Protection.Interop
{
    /// <summary>The definition of the DelayIntervalChanged event.</summary>
    /// <param name="a">An integer.</param>
    public delegate void _IValreTecControllerEvents_DelayIntervalChangedEventHandler(int a);
}
