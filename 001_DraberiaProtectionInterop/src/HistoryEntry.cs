namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;

    // A record of the clean controller's history, returned as a SAFEARRAY of VT_RECORD. No file
    // reads a field of it.
    [StructLayout(LayoutKind.Sequential)]
    public struct HistoryEntry
    {
    }
}
