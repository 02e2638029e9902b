/*
 * Works as the advised COM sink for VPNStateChanged and hands the reported VPN state to the one
 * .NET handler it holds.
 */
namespace Draberia.Protection.Interop {

using System.Runtime.InteropServices;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _IPoliciesControllerEventsV3_SinkHelper : _IPoliciesControllerEventsV3
{
    #region Fields

    public _IPoliciesControllerEventsV3_VPNStateChangedEventHandler m_VPNStateChangedDelegate;
    /// <summary>
    /// Returned by Advise and passed to Unadvise on removal.
    /// </summary>
    public int m_dwCookie;

    #endregion

    #region Constructor

    internal _IPoliciesControllerEventsV3_SinkHelper()
    {
        m_dwCookie = 0;
        m_VPNStateChangedDelegate = null;
    }

    #endregion

    #region _IPoliciesControllerEventsV3 Members

    public void VPNStateChanged(_VPNStateEnum bEnabled)
    {
        // Ignores calls arriving before the provider has assigned the delegate.
        if (m_VPNStateChangedDelegate != null) m_VPNStateChangedDelegate(bEnabled);
    }

    #endregion
} // _IPoliciesControllerEventsV3_SinkHelper
}
