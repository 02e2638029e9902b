/*
 * Receives one COM event and passes its int settings value to the delegate field when one is set;
 * if none is set, it does nothing. The internal constructor starts the instance with a zero cookie
 * and no delegate.
 */
namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IMWACControllerEventsV10_SinkHelper
    {
        public void BgToggleSettingsChangedCallback(int settings)
        {
            if ((this.m_BgToggleSettingsChangedCallbackDelegate != null))
            {
                this.m_BgToggleSettingsChangedCallbackDelegate(settings);
                return;
            }
        }

        /// <summary>
        /// A zero cookie stands for no registration until the V10 provider stores the one Advise
        /// returned.
        /// </summary>
        internal _IMWACControllerEventsV10_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_BgToggleSettingsChangedCallbackDelegate = null;
        }
    }
}
