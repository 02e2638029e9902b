/*
 * A COM callback object for both V3 events. Each method forwards its argument to the matching
 * delegate field when that field is set, so a sink created for one event ignores the other.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop
{
    [TypeLibType((System.Int16)((TypeLibTypeFlags.FHidden)))]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IScanControllerEventsV3_SinkHelper : _IScanControllerEventsV3
    {
        public void EnableShurikenOptionChanged(bool a_bEnableShuriken)
        {
            if ((m_EnableShurikenOptionChangedDelegate != null))
            {
                m_EnableShurikenOptionChangedDelegate(a_bEnableShuriken);
            }
        }
        
        /// <summary>
        /// The new priority value is passed to the handler unchanged, with no range check on the
        /// enum.
        /// </summary>
        public void ScanPriorityChanged(_ScanPriority a_eNewScanPriority)
        {
            if ((m_ScanPriorityChangedDelegate != null))
            {
                m_ScanPriorityChangedDelegate(a_eNewScanPriority);
            }
        }

        /// <summary>
        /// Both delegates start null, so every callback is a no-op until one is assigned.
        /// </summary>
        internal _IScanControllerEventsV3_SinkHelper()
        {
            m_dwCookie = 0;
            m_EnableShurikenOptionChangedDelegate = null;
            m_ScanPriorityChangedDelegate = null;
        }
    }
}
