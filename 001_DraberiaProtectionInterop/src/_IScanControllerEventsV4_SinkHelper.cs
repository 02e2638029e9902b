/*
 * Receives the two detection-count callbacks of the V4 event interface. It passes the 64-bit count
 * unchanged to whichever of its two delegates is set, and drops a call whose delegate is unset.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
    [TypeLibType((System.Int16)((TypeLibTypeFlags.FHidden)))]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IScanControllerEventsV4_SinkHelper : _IScanControllerEventsV4
    {
        public void PupDetectionCountChanged(System.UInt64 a_ullNumDetections)
        {
            if ((m_PupDetectionCountChangedDelegate != null))
            {
                m_PupDetectionCountChangedDelegate(a_ullNumDetections);
            }
        }
        
        /// <summary>
        /// Like PupDetectionCountChanged, but it reads only m_PumDetectionCountChangedDelegate.
        /// </summary>
        public void PumDetectionCountChanged(System.UInt64 a_ullNumDetections)
        {
            if ((m_PumDetectionCountChangedDelegate != null))
            {
                m_PumDetectionCountChangedDelegate(a_ullNumDetections);
            }
        }

        /// <summary>
        /// The cookie starts at 0 and neither delegate is set, so the sink forwards nothing until a
        /// delegate is assigned.
        /// </summary>
        internal _IScanControllerEventsV4_SinkHelper()
        {
            m_dwCookie = 0;
            m_PupDetectionCountChangedDelegate = null;
            m_PumDetectionCountChangedDelegate = null;
        }
    }
}
