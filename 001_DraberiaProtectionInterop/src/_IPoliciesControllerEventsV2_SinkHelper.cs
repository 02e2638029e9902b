/*
 * Serves as the COM sink for FirewallStateChanged and SharedDeviceStateChanged and forwards each
 * enabled flag to the matching .NET delegate. The provider fills only one delegate per helper, so
 * each instance reacts to a single event.
 */
namespace Draberia.Protection.Interop {

using System.Runtime.InteropServices;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _IPoliciesControllerEventsV2_SinkHelper : _IPoliciesControllerEventsV2
{
    #region Fields

    public _IPoliciesControllerEventsV2_FirewallStateChangedEventHandler m_FirewallStateChangedDelegate;
    public _IPoliciesControllerEventsV2_SharedDeviceStateChangedEventHandler m_SharedDeviceStateChangedDelegate;
    /// <summary>
    /// Given by Advise and used by Unadvise to detach exactly this helper.
    /// </summary>
    public int m_dwCookie;

    #endregion

    #region Constructor

    internal _IPoliciesControllerEventsV2_SinkHelper()
    {
        m_dwCookie = 0;
        m_FirewallStateChangedDelegate = null;
        m_SharedDeviceStateChangedDelegate = null;
    }

    #endregion

    #region _IPoliciesControllerEventsV2 Members

    public void FirewallStateChanged(bool bEnabled)
    {
        // Null when this helper was added for the other event or its delegate isn't assigned yet,
        // in which case the call does nothing.
        if (m_FirewallStateChangedDelegate != null) m_FirewallStateChangedDelegate(bEnabled);
    }

    public void SharedDeviceStateChanged(bool bEnabled)
    {
        // Forwards only when this helper was added for SharedDeviceStateChanged.
        if (m_SharedDeviceStateChangedDelegate != null) m_SharedDeviceStateChangedDelegate(bEnabled);
    }

    #endregion
} // _IPoliciesControllerEventsV2_SinkHelper
}
