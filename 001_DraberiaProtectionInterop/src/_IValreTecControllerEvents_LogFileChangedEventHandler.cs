namespace Draberia.Protection.Interop
{
    /// <summary>The definition of the LogFileChanged event.</summary>
    /// <param name="a">A string.</param>
    public delegate void _IValreTecControllerEvents_LogFileChangedEventHandler(string a);
}
