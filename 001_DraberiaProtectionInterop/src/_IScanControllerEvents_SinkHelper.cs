/*
 * A COM callback object for the five base scan controller events. Each method checks its own
 * delegate field and, if the field is set, passes every argument through unchanged, so a sink
 * created for one event silently drops the other four. The provider stores the sink's Advise
 * cookie in m_dwCookie to unadvise it later.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
    [TypeLibType((System.Int16)((TypeLibTypeFlags.FHidden)))]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IScanControllerEvents_SinkHelper : _IScanControllerEvents
    {
        /// <summary>
        /// The option value arrives as an object and is passed on without any type check or
        /// conversion.
        /// </summary>
        public void ScanConfigOptionChanged(_ScanConfigOptionName a_eOptionName, object a_vValue)
        {
            if ((m_ScanConfigOptionChangedDelegate != null))
            {
                m_ScanConfigOptionChangedDelegate(a_eOptionName, a_vValue);
            }
        }
        
        /// <summary>
        /// The scanner argument goes to the handler unchecked, including when it is null.
        /// </summary>
        public void NewActiveScanner(scanner a_pNewScanner)
        {
            if ((m_NewActiveScannerDelegate != null))
            {
                m_NewActiveScannerDelegate(a_pNewScanner);
            }
        }
        
        /// <summary>
        /// Both strings are forwarded as received; any null or empty value reaches the handler
        /// unchanged.
        /// </summary>
        public void ScanExclusionNotification(_ScanExclusionEventType a_lEventType, string a_sFileFolderName, _ScanExclusionType a_lSEType, string a_sDescription)
        {
            if ((m_ScanExclusionNotificationDelegate != null))
            {
                m_ScanExclusionNotificationDelegate(a_lEventType, a_sFileFolderName, a_lSEType, a_sDescription);
            }
        }
        
        /// <summary>
        /// Unlike the V2 ScheduledScanNotificationEx callback, this one has no machine name
        /// argument.
        /// </summary>
        public void ScheduledScanNotification(_ScheduledScanEventType a_lEventType, System.Int32 a_eows_Id, _ScanType a_lScanType, System.DateTime a_vtDate, _ScheduleFrequency a_eFrequency, System.Int32 a_lStatus, System.Int32 a_lErrCode, bool a_bMissedTask)
        {
            if ((m_ScheduledScanNotificationDelegate != null))
            {
                m_ScheduledScanNotificationDelegate(a_lEventType, a_eows_Id, a_lScanType, a_vtDate, a_eFrequency, a_lStatus, a_lErrCode, a_bMissedTask);
            }
        }
        
        /// <summary>
        /// Both 64-bit counts are forwarded unchanged, so the handler receives the full unsigned
        /// range.
        /// </summary>
        public void ScanCountChanged(System.UInt64 a_ullNumScanned, System.UInt64 a_ullNumDetections)
        {
            if ((m_ScanCountChangedDelegate != null))
            {
                m_ScanCountChangedDelegate(a_ullNumScanned, a_ullNumDetections);
            }
        }

        /// <summary>
        /// The cookie starts at 0 and all five delegates start null, so a fresh sink forwards
        /// nothing.
        /// </summary>
        internal _IScanControllerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ScanConfigOptionChangedDelegate = null;
            m_NewActiveScannerDelegate = null;
            m_ScanExclusionNotificationDelegate = null;
            m_ScheduledScanNotificationDelegate = null;
            m_ScanCountChangedDelegate = null;
        }
    }
}
