namespace Draberia.Protection.Interop
{
    /// <summary>The definition of the LogLevelChanged event.</summary>
    /// <param name="a">A <see cref="T:global::Draberia.Protection.Interop._SCLogLevel" />.</param>
    public delegate void _IValreTecControllerEvents_LogLevelChangedEventHandler(global::Draberia.Protection.Interop._SCLogLevel a);
}
