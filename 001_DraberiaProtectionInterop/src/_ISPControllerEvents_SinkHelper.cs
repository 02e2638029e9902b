/*
 * Receives StateChangedCallback and ConfigChangedCallback calls from a COM event source and
 * forwards each to its delegate when set. ClassInterfaceType.None stops a class interface being
 * generated, and FHidden hides the type in type library browsers.
 */
namespace Draberia.Protection.Interop
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed partial class _ISPControllerEvents_SinkHelper
    {
        public void StateChangedCallback(_SpState newState)
        {
            if (m_StateChangedCallbackDelegate != null)
            {
                m_StateChangedCallbackDelegate(newState);
            }
            return;
        }
        /// <summary>
        /// The option and its value, typed only as object, go to the delegate unchanged.
        /// </summary>
        public void ConfigChangedCallback(_SpOptionName option, object value)
        {
            if (m_ConfigChangedCallbackDelegate != null)
            {
                m_ConfigChangedCallbackDelegate(option, value);
            }
            return;
        }
        /// <summary>
        /// Internal, with cookie 0 until a provider stores the one from Advise.
        /// </summary>
        internal _ISPControllerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_StateChangedCallbackDelegate = null;
            m_ConfigChangedCallbackDelegate = null;
        }
    }
}
