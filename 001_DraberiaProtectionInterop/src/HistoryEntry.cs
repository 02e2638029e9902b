namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.InteropServices;

    // A record of the clean controller's history, returned as a SAFEARRAY of VT_RECORD: the log's
    // type, time, file and id, as GetHistoryEntry hands them out one by one.
    [StructLayout(LayoutKind.Sequential)]
    public struct HistoryEntry
    {
        public _CCHistoryLogType LogType;
        public DateTime TimeStamp;
        [MarshalAs(UnmanagedType.BStr)]
        public string FilePath;
        [MarshalAs(UnmanagedType.BStr)]
        public string LogID;
    }
}
