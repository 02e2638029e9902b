using System;

namespace Draberia.Protection.Interop
{
    /// <summary>SinkHelper class to receive <see cref="T:global::Draberia.Protection.Interop._IValreTecControllerEventsV4" /> events.</summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None), global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IValreTecControllerEventsV4_SinkHelper : global::System.Object, _IValreTecControllerEventsV4
    {
        /// <summary>Assigned cookie.</summary>
        public int m_dwCookie;

        /// <summary>Delegate to handle SystemServerIdleChanged event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEventsV4_SystemServerIdleChangedEventHandler m_SystemServerIdleChangedDelegate;

        /// <summary>Raises the SystemServerIdleChanged event.</summary>
        /// <param name="a">A boolean.</param>
        public void SystemServerIdleChanged(bool a)
        {
            // The flag is forwarded unchanged. A sink with no handler set drops the call.
            if (this.m_SystemServerIdleChangedDelegate != null)
                this.m_SystemServerIdleChangedDelegate(a);
        }

        /// <summary>Construct a _IValreTecControllerEventsV4_SinkHelper instance.</summary>
        internal _IValreTecControllerEventsV4_SinkHelper()
            : base()
        {
            // The cookie stays zero until the provider stores the value returned by Advise.
            this.m_dwCookie = 0;
            this.m_SystemServerIdleChangedDelegate = null;
        }
    }
}
