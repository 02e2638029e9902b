/*
 * Declares the managed wrapper for a COM logging class. Creating it with new activates the COM
 * object named by the GUID. Each extern member has no managed body: the runtime forwards the call
 * to the native object through its interfaces. Entries go to the native side either as one
 * ILogEntry object or as separate fields through AddEntry2. Notifications come back through the
 * three events, which are bound to the connection points of the two source interfaces.
 */
namespace Draberia.Protection.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces takes a single string of full interface names, each one ended by a null
    /// character. FCanCreate together with ComImport lets managed code instantiate the class.
    /// ClassInterfaceType.None exposes the class only through the interfaces it implements.
    /// </summary>
    [Guid("251AD013-20AD-4C3F-8FE2-F66A429B4819"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("Draberia.Protection.Interop._ILogControllerEvents\0Draberia.Protection.Interop._ILogControllerEntryEvents\0")]
    public class LogControllerClass : ILogController, LogController, _ILogControllerEvents_Event, _ILogControllerEntryEvents_Event
    {
        /// <summary>
        /// DispId numbers identify each member for late-bound calls through IDispatch, so
        /// renumbering one sends those calls to a different member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void AddEntry([In, MarshalAs(UnmanagedType.Interface)] ILogEntry pLogEntry);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ILogEntry GetEmptyEntry();
        /// <summary>
        /// Each BStr parameter is marshaled as a BSTR for the call, and a null string passes a null
        /// BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void AddEntry2([In] DateTime DateTime, [In] short milliseconds, [In] long TickCount, [In] int ProcessId, [In] int ThreadId, [In, MarshalAs(UnmanagedType.BStr)] string pFunctionName, [In, MarshalAs(UnmanagedType.BStr)] string pFileName, [In] int LineNumber, [In] _LogLevel LogLevel, [In, MarshalAs(UnmanagedType.BStr)] string pContextTag, [In, MarshalAs(UnmanagedType.BStr)] string pMsg);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void Start([In, MarshalAs(UnmanagedType.BStr)] string pDataPath, [In, MarshalAs(UnmanagedType.BStr)] string pFilePath, [In] int maxFileSize, [In] int maxNumBackups);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void Stop([In] int timeoutMs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void ChangeLogFilePath([In, MarshalAs(UnmanagedType.BStr)] string pNewLogFilePath);
    
        // The events of the class's connection points.
        public virtual extern event _ILogControllerEvents_MaxLogLevelChangedEventHandler MaxLogLevelChanged;
        public virtual extern event _ILogControllerEvents_LogFilePathChangedEventHandler LogFilePathChanged;
        public virtual extern event _ILogControllerEntryEvents_ProcessEntryEventHandler ProcessEntry;
    }
}
