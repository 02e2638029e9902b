/*
 * Acts as the COM sink for WebsiteBlockedNotificationCallbackV3 and forwards each event's ten
 * arguments unchanged to one managed delegate. The event provider creates each instance, advises
 * it and then fills in m_dwCookie and the delegate.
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
    public sealed partial class _IMWACControllerEventsV4_SinkHelper
    {
        /// <summary>
        /// Invoked when the connection point raises the event. With a null delegate, as between
        /// Advise and the provider's assignment, the call does nothing.
        /// </summary>
        public void WebsiteBlockedNotificationCallbackV3(string bstrURL, bool bBlocked, string bstrRisk, string bstrApp, string bstrRule, int dwCategory, string bstrMessage, bool bMemoryScanSupported, bool bSecTrackBlock, int dwFlags)
        {
            if (this.m_WebsiteBlockedNotificationCallbackV3Delegate != null)
            {
                this.m_WebsiteBlockedNotificationCallbackV3Delegate(bstrURL, bBlocked, bstrRisk, bstrApp, bstrRule, dwCategory, bstrMessage, bMemoryScanSupported, bSecTrackBlock, dwFlags);
            }
        }

        /// <summary>
        /// Internal, so only this assembly creates helpers. Each one starts with cookie 0 and no
        /// delegate.
        /// </summary>
        internal _IMWACControllerEventsV4_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_WebsiteBlockedNotificationCallbackV3Delegate = null;
        }
    }
}
