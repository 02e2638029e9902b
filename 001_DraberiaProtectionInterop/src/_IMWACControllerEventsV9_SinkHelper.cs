/*
 * Acts as a COM sink for three events that each carry three strings, and passes each call to its
 * own delegate field when one is set. The V9 provider sets just one of the three delegates on each
 * helper it creates, so on any such helper two of the methods are ignored.
 */
namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IMWACControllerEventsV9_SinkHelper
    {
        /// <summary>
        /// All three strings are forwarded as received, in the same order, with no checks.
        /// </summary>
        public void DefaultBrowserChangedCallback(string value1, string value2, string value3)
        {
            if ((this.m_DefaultBrowserChangedCallbackDelegate != null))
            {
                this.m_DefaultBrowserChangedCallbackDelegate(value1, value2, value3);
                return;
            }
        }

        public void DefaultHttpAssocChangedCallback(string value1, string value2, string value3)
        {
            if ((this.m_DefaultHttpAssocChangedCallbackDelegate != null))
            {
                this.m_DefaultHttpAssocChangedCallbackDelegate(value1, value2, value3);
                return;
            }
        }

        public void DefaultHttpsAssocChangedCallback(string value1, string value2, string value3)
        {
            if ((this.m_DefaultHttpsAssocChangedCallbackDelegate != null))
            {
                this.m_DefaultHttpsAssocChangedCallbackDelegate(value1, value2, value3);
                return;
            }
        }

        /// <summary>
        /// Every delegate starts null and the cookie at zero until the provider assigns the cookie
        /// from Advise and one delegate.
        /// </summary>
        internal _IMWACControllerEventsV9_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_DefaultBrowserChangedCallbackDelegate = null;
            this.m_DefaultHttpAssocChangedCallbackDelegate = null;
            this.m_DefaultHttpsAssocChangedCallbackDelegate = null;
        }
    }
}
