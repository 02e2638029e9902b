namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IMWACControllerEventsV13_SinkHelper
    {
        /// <summary>
        /// Passes the code and the report through unchanged. With no delegate set, the event is
        /// dropped.
        /// </summary>
        public void MWACAIDRReport(int code, string report)
        {
            if ((this.m_MWACAIDRReportDelegate != null))
            {
                this.m_MWACAIDRReportDelegate(code, report);
                return;
            }
        }

        /// <summary>
        /// The cookie stays zero until the add method stores the value Advise returns.
        /// </summary>
        internal _IMWACControllerEventsV13_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_MWACAIDRReportDelegate = null;
        }
    }
}
