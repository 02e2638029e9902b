/*
 * Acts as the advised COM sink for ProcessEntry and forwards each log entry to the single .NET
 * handler it carries.
 */
namespace Draberia.Protection.Interop {

using System.Runtime.InteropServices;

[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class _ILogControllerEntryEvents_SinkHelper : _ILogControllerEntryEvents
{
    #region Fields

    public _ILogControllerEntryEvents_ProcessEntryEventHandler m_ProcessEntryDelegate;
    /// <summary>
    /// Filled in by Advise and handed back to Unadvise when the handler is removed.
    /// </summary>
    public int m_dwCookie;

    #endregion

    #region Constructor

    internal _ILogControllerEntryEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_ProcessEntryDelegate = null;
    }

    #endregion

    #region _ILogControllerEntryEvents Members

    public void ProcessEntry(ILogEntry pLogEntry)
    {
        // The null check drops calls that arrive after Advise but before the provider assigns the
        // delegate.
        if (m_ProcessEntryDelegate != null) m_ProcessEntryDelegate(pLogEntry);
    }

    #endregion
} // _ILogControllerEntryEvents_SinkHelper
}
