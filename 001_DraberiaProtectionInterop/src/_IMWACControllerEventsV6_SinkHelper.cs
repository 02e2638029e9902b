/*
 * Serves as the COM sink for the BFP state, settings and protocol settings events. Each method
 * forwards its arguments unchanged to the delegate of the same kind. The provider sets only one of
 * the three delegates on a given instance, so the other two methods do nothing for it.
 */
namespace Draberia.Protection.Interop
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.Remoting;
    using System.Security;
    using System.Security.Permissions;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IMWACControllerEventsV6_SinkHelper
    {
        /// <summary>
        /// Invoked when the state event is raised; it is skipped while the delegate is null.
        /// </summary>
        public void BFPStateChangedCallback(bool bEnabled)
        {
            if (this.m_BFPStateChangedCallbackDelegate != null)
            {
                this.m_BFPStateChangedCallbackDelegate(bEnabled);
            }
        }

        /// <summary>
        /// The four settings values are passed through as received, without checks or conversion.
        /// </summary>
        public void BFPSettingsChangedCallback(int dwMaxProcesses, int dwTimeoutInterval, int dwExtensions, bool bSimulationMode)
        {
            if (this.m_BFPSettingsChangedCallbackDelegate != null)
            {
                this.m_BFPSettingsChangedCallbackDelegate(dwMaxProcesses, dwTimeoutInterval, dwExtensions, bSimulationMode);
            }
        }

        /// <summary>
        /// Forwards the protocol value and its three settings. A null delegate, which is the case
        /// on helpers made for other kinds, makes this a no-op.
        /// </summary>
        public void BFPProtocolSettingsChangedCallback(_BFPProtocolType enProtocol, bool bEnabled, int dwClientTimeoutInterval, int dwServerTimeoutInterval)
        {
            if (this.m_BFPProtocolSettingsChangedCallbackDelegate != null)
            {
                this.m_BFPProtocolSettingsChangedCallbackDelegate(enProtocol, bEnabled, dwClientTimeoutInterval, dwServerTimeoutInterval);
            }
        }

        /// <summary>
        /// Internal construction with cookie 0 and every delegate null; the provider assigns the
        /// cookie and one delegate after Advise.
        /// </summary>
        internal _IMWACControllerEventsV6_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_BFPStateChangedCallbackDelegate = null;
            this.m_BFPSettingsChangedCallbackDelegate = null;
            this.m_BFPProtocolSettingsChangedCallbackDelegate = null;
        }
    }
}
