/*
 * Implements the event interface as a COM callback object. It forwards
 * ScheduledScanNotificationEx, argument for argument, to the one delegate a provider stored in it,
 * and carries the cookie used to unadvise it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
    [TypeLibType((System.Int16)((TypeLibTypeFlags.FHidden)))]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IScanControllerEventsV2_SinkHelper : _IScanControllerEventsV2
    {
        public void ScheduledScanNotificationEx(_ScheduledScanEventType a_lEventType, System.Int32 a_eows_Id, string a_EowMachineName, _ScanType a_lScanType, System.DateTime a_vtDate, _ScheduleFrequency a_eFrequency, System.Int32 a_lStatus, System.Int32 a_lErrCode, bool a_bMissedTask)
        {
            // A sink that is advised but not yet given a delegate ignores the call.
            if ((m_ScheduledScanNotificationExDelegate != null))
            {
                m_ScheduledScanNotificationExDelegate(a_lEventType, a_eows_Id, a_EowMachineName, a_lScanType, a_vtDate, a_eFrequency, a_lStatus, a_lErrCode, a_bMissedTask);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly creates sinks. The cookie stays 0 until the
        /// provider stores the value returned by Advise.
        /// </summary>
        internal _IScanControllerEventsV2_SinkHelper()
        {
            m_dwCookie = 0;
            m_ScheduledScanNotificationExDelegate = null;
        }
    }
}
