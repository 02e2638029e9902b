/*
 * Receives calls from a COM event source for the StateChangedCallback2 and StatusChangedCallback
 * events and forwards each to its delegate field when one is set. ClassInterfaceType.None means no
 * class interface is generated, and FHidden hides the type in type library browsers.
 */
namespace Draberia.Protection.Interop
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed partial class _ISPControllerEventsV2_SinkHelper
    {
        public void StateChangedCallback2(_SProtState protState)
        {
            if (m_StateChangedCallback2Delegate != null)
            {
                m_StateChangedCallback2Delegate(protState);
            }
            return;
        }
        public void StatusChangedCallback(_SProtStatus protStatus)
        {
            if (m_StatusChangedCallbackDelegate != null)
            {
                m_StatusChangedCallbackDelegate(protStatus);
            }
            return;
        }
        /// <summary>
        /// Internal, so only code in this assembly creates helpers; the cookie stays 0 until a
        /// provider stores the one from Advise.
        /// </summary>
        internal _ISPControllerEventsV2_SinkHelper()
        {
            m_dwCookie = 0;
            m_StateChangedCallback2Delegate = null;
            m_StatusChangedCallbackDelegate = null;
        }
    }
}
