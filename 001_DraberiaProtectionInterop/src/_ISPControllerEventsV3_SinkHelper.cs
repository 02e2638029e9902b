/*
 * Receives MountBlockedNotification calls from a COM event source and passes the image path and
 * SHA-256 string to the stored delegate, doing nothing when none is set.
 */
namespace Draberia.Protection.Interop
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed partial class _ISPControllerEventsV3_SinkHelper
    {
        public void MountBlockedNotification(string imageFilePath, string imageSha256)
        {
            if (m_MountBlockedNotificationDelegate != null)
            {
                m_MountBlockedNotificationDelegate(imageFilePath, imageSha256);
            }
            return;
        }
        /// <summary>
        /// The cookie starts at 0 until a provider stores the value from Advise.
        /// </summary>
        internal _ISPControllerEventsV3_SinkHelper()
        {
            m_dwCookie = 0;
            m_MountBlockedNotificationDelegate = null;
        }
    }
}
