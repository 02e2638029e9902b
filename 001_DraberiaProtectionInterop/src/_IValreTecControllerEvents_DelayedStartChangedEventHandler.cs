namespace Draberia.Protection.Interop
{
    /// <summary>The definition of the DelayedStartChanged event.</summary>
    /// <param name="a">A boolean.</param>
    public delegate void _IValreTecControllerEvents_DelayedStartChangedEventHandler(bool a);
}
