/*
 * Acts as the COM sink for RDPStateChangedCallback and passes the flag to one managed delegate.
 * The provider sets the cookie and the delegate after advising it.
 */
namespace Draberia.Protection.Interop
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.Remoting;
    using System.Security;
    using System.Security.Permissions;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IMWACControllerEventsV7_SinkHelper
    {
        /// <summary>
        /// Does nothing while the delegate is null, such as just after Advise.
        /// </summary>
        public void RDPStateChangedCallback(bool bEnabled)
        {
            if (this.m_RDPStateChangedCallbackDelegate != null)
            {
                this.m_RDPStateChangedCallbackDelegate(bEnabled);
            }
        }

        /// <summary>
        /// Only this assembly creates helpers; they start with cookie 0 and no delegate.
        /// </summary>
        internal _IMWACControllerEventsV7_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_RDPStateChangedCallbackDelegate = null;
        }
    }
}
