namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IMWACControllerEventsV12_SinkHelper
    {
        /// <summary>
        /// Passes the feature and its new state unchanged. With no delegate set, the event is
        /// dropped.
        /// </summary>
        public void MWACFeatureEnabledChanged(_MWACFeature feature, bool enabled)
        {
            if ((this.m_MWACFeatureEnabledChangedDelegate != null))
            {
                this.m_MWACFeatureEnabledChangedDelegate(feature, enabled);
                return;
            }
        }

        /// <summary>
        /// The cookie stays zero until the add method stores the value Advise returns.
        /// </summary>
        internal _IMWACControllerEventsV12_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_MWACFeatureEnabledChangedDelegate = null;
        }
    }
}
