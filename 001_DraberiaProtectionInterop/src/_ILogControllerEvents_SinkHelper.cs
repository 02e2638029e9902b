/*
 * Serves as the COM sink for MaxLogLevelChanged and LogFilePathChanged and passes each call to the
 * matching .NET delegate. The provider sets only one of the two delegates on each helper.
 */
namespace Draberia.Protection.Interop {

using System.Runtime.InteropServices;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _ILogControllerEvents_SinkHelper : _ILogControllerEvents
{
    #region Fields

    public _ILogControllerEvents_MaxLogLevelChangedEventHandler m_MaxLogLevelChangedDelegate;
    public _ILogControllerEvents_LogFilePathChangedEventHandler m_LogFilePathChangedDelegate;
    /// <summary>
    /// Set by Advise and later passed to Unadvise to drop this helper's connection.
    /// </summary>
    public int m_dwCookie;

    #endregion

    #region Constructor

    internal _ILogControllerEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_MaxLogLevelChangedDelegate = null;
        m_LogFilePathChangedDelegate = null;
    }

    #endregion

    #region _ILogControllerEvents Members

    public void MaxLogLevelChanged(_LogLevel Level)
    {
        // A null delegate means this helper was added for the other event, or its delegate isn't
        // assigned yet, so the call is ignored.
        if (m_MaxLogLevelChangedDelegate != null) m_MaxLogLevelChangedDelegate(Level);
    }

    public void LogFilePathChanged(string filepath)
    {
        // Same rule: only helpers added for LogFilePathChanged forward the new path.
        if (m_LogFilePathChangedDelegate != null) m_LogFilePathChangedDelegate(filepath);
    }

    #endregion
} // _ILogControllerEvents_SinkHelper
}
