/*
 * Acts as the COM sink for ConfigOptionChanged and forwards the option and its new value,
 * untouched, to the single .NET handler it carries.
 */
namespace Draberia.Protection.Interop {

using System.Runtime.InteropServices;

[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class _IPoliciesControllerEvents_SinkHelper : _IPoliciesControllerEvents
{
    #region Fields

    public _IPoliciesControllerEvents_ConfigOptionChangedEventHandler m_ConfigOptionChangedDelegate;
    /// <summary>
    /// Assigned by Advise and handed to Unadvise when this helper is removed.
    /// </summary>
    public int m_dwCookie;

    #endregion

    #region Constructor

    internal _IPoliciesControllerEvents_SinkHelper()
    {
        m_dwCookie = 0;
        m_ConfigOptionChangedDelegate = null;
    }

    #endregion

    #region _IPoliciesControllerEvents Members

    public void ConfigOptionChanged(_PoliciesConfigOptions eConfigOption, object vNewValue)
    {
        // Both arguments pass through as received; the call is dropped while no delegate is set.
        if (m_ConfigOptionChangedDelegate != null) m_ConfigOptionChangedDelegate(eConfigOption, vNewValue);
    }

    #endregion
} // _IPoliciesControllerEvents_SinkHelper
}
