using System;

namespace Draberia.Protection.Interop
{
    /// <summary>SinkHelper class to receive <see cref="T:global::Draberia.Protection.Interop._IValreTecControllerEventsV3" /> events.</summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None), global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IValreTecControllerEventsV3_SinkHelper : global::System.Object, _IValreTecControllerEventsV3
    {
        /// <summary>Assigned cookie.</summary>
        public int m_dwCookie;

        /// <summary>Delegate to handle SystemPowerIdleChanged event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SystemPowerIdleChangedEventHandler m_SystemPowerIdleChangedDelegate;

        /// <summary>Delegate to handle SystemPowerSourceChanged event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEventsV3_SystemPowerSourceChangedEventHandler m_SystemPowerSourceChangedDelegate;

        /// <summary>Raises the SystemPowerIdleChanged event.</summary>
        /// <param name="a">A boolean.</param>
        public void SystemPowerIdleChanged(bool a)
        {
            // A sink made for SystemPowerSourceChanged leaves this delegate null and ignores the
            // call.
            if (this.m_SystemPowerIdleChangedDelegate != null)
                this.m_SystemPowerIdleChangedDelegate(a);
        }

        /// <summary>Raises the SystemPowerSourceChanged event.</summary>
        /// <param name="a">A boolean.</param>
        public void SystemPowerSourceChanged(bool a)
        {
            // The flag is passed on unchanged. Its meaning is defined by the service, not here.
            if (this.m_SystemPowerSourceChangedDelegate != null)
                this.m_SystemPowerSourceChangedDelegate(a);
        }

        /// <summary>Construct a _IValreTecControllerEventsV3_SinkHelper instance.</summary>
        internal _IValreTecControllerEventsV3_SinkHelper()
            : base()
        {
            // The cookie stays zero until the provider stores the value from Advise. Unadvise
            // needs that value to detach this sink.
            this.m_dwCookie = 0;
            this.m_SystemPowerIdleChangedDelegate = null;
            this.m_SystemPowerSourceChangedDelegate = null;
        }
    }
}
