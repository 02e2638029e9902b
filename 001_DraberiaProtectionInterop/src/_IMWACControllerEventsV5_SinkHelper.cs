namespace Draberia.Protection.Interop
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Runtime.Remoting;
    using System.Security;
    using System.Security.Permissions;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IMWACControllerEventsV5_SinkHelper
    {
        /// <summary>
        /// Each sink serves one subscription, but the controller also calls the other method on it.
        /// The null check makes a sink ignore events it was not added for.
        /// </summary>
        public void PromptForActionCallback(uint rulehash, string path, int action, string processpath)
        {
            if (this.m_PromptForActionCallbackDelegate != null)
            {
                this.m_PromptForActionCallbackDelegate(rulehash, path, action, processpath);
            }
        }

        public void ThreatDetectedCallback(string threatid, string path, int action, string processpath)
        {
            if (this.m_ThreatDetectedCallbackDelegate != null)
            {
                this.m_ThreatDetectedCallbackDelegate(threatid, path, action, processpath);
            }
        }

        /// <summary>
        /// The provider sets the cookie and exactly one delegate after Advise.
        /// </summary>
        internal _IMWACControllerEventsV5_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_PromptForActionCallbackDelegate = null;
            this.m_ThreatDetectedCallbackDelegate = null;
        }
    }
}
