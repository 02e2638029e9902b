/*
 * Receives DeviceControlNotification calls from a COM event source and hands the device instance
 * id and class id strings to the stored delegate when one is set.
 */
namespace Draberia.Protection.Interop
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed partial class _ISPControllerEventsV4_SinkHelper
    {
        public void DeviceControlNotification(string affectedDeviceInstanceId, string deviceClassId)
        {
            if (m_DeviceControlNotificationDelegate != null)
            {
                m_DeviceControlNotificationDelegate(affectedDeviceInstanceId, deviceClassId);
            }
            return;
        }
        /// <summary>
        /// Internal constructor; the cookie is 0 until a provider sets it after Advise.
        /// </summary>
        internal _ISPControllerEventsV4_SinkHelper()
        {
            m_dwCookie = 0;
            m_DeviceControlNotificationDelegate = null;
        }
    }
}
