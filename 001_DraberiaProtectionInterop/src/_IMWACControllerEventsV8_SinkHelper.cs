/*
 * Receives the WebsiteBlockedNotificationCallbackV4 event as a COM sink and forwards its eleven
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
    public sealed partial class _IMWACControllerEventsV8_SinkHelper
    {
        /// <summary>
        /// Raised through the connection point once this helper is advised. A null delegate, as
        /// before the provider assigns it, makes the call a no-op.
        /// </summary>
        public void WebsiteBlockedNotificationCallbackV4(string bstrURL, bool bBlocked, string bstrRisk, string bstrApp, string bstrRule, int dwCategory, string bstrMessage, bool bMemoryScanSupported, bool bSecTrackBlock, int dwFlags, string bstrGUID)
        {
            if (this.m_WebsiteBlockedNotificationCallbackV4Delegate != null)
            {
                this.m_WebsiteBlockedNotificationCallbackV4Delegate(bstrURL, bBlocked, bstrRisk, bstrApp, bstrRule, dwCategory, bstrMessage, bMemoryScanSupported, bSecTrackBlock, dwFlags, bstrGUID);
            }
        }

        /// <summary>
        /// Internal, so helpers come only from this assembly. Each starts with cookie 0 and no
        /// delegate.
        /// </summary>
        internal _IMWACControllerEventsV8_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_WebsiteBlockedNotificationCallbackV4Delegate = null;
        }
    }
}
