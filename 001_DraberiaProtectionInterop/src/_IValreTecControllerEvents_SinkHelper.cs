using System;

namespace Draberia.Protection.Interop
{
    /// <summary>SinkHelper class to receive <see cref="T:global::Draberia.Protection.Interop._IValreTecControllerEvents" /> events.</summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None), global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IValreTecControllerEvents_SinkHelper : global::System.Object, _IValreTecControllerEvents
    {
        /// <summary>Assigned cookie.</summary>
        public int m_dwCookie;

        /// <summary>Delegate to handle ServiceStopping event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEvents_ServiceStoppingEventHandler m_ServiceStoppingDelegate;

        /// <summary>Delegate to handle LogLevelChanged event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEvents_LogLevelChangedEventHandler m_LogLevelChangedDelegate;

        /// <summary>Delegate to handle LogFileChanged event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEvents_LogFileChangedEventHandler m_LogFileChangedDelegate;

        /// <summary>Delegate to handle DelayedStartChanged event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEvents_DelayedStartChangedEventHandler m_DelayedStartChangedDelegate;

        /// <summary>Delegate to handle DelayIntervalChanged event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEvents_DelayIntervalChangedEventHandler m_DelayIntervalChangedDelegate;

        /// <summary>Raises the ServiceStopping event.</summary>
        public void ServiceStopping()
        {
            // A sink is advised for one handler only, so its other delegates stay null. The
            // service calls every advised sink for every event, and this check lets a sink drop
            // the events it was not created for.
            if (this.m_ServiceStoppingDelegate != null)
                this.m_ServiceStoppingDelegate();
        }

        /// <summary>Raises the LogLevelChanged event.</summary>
        /// <param name="a">A <see cref="T:global::Draberia.Protection.Interop._SCLogLevel" />.</param>
        public void LogLevelChanged(global::Draberia.Protection.Interop._SCLogLevel a)
        {
            // The level is passed through unchanged. A sink with no handler for this event does
            // nothing.
            if (this.m_LogLevelChangedDelegate != null)
                this.m_LogLevelChangedDelegate(a);
        }

        /// <summary>Raises the LogFileChanged event.</summary>
        /// <param name="a">A string.</param>
        public void LogFileChanged(string a)
        {
            // The string is handed on exactly as it arrives from the service, with no checks.
            if (this.m_LogFileChangedDelegate != null)
                this.m_LogFileChangedDelegate(a);
        }

        /// <summary>Raises the DelayedStartChanged event.</summary>
        /// <param name="a">A boolean.</param>
        public void DelayedStartChanged(bool a)
        {
            if (this.m_DelayedStartChangedDelegate != null)
                this.m_DelayedStartChangedDelegate(a);
        }

        /// <summary>Raises the DelayIntervalChanged event.</summary>
        /// <param name="a">An integer.</param>
        public void DelayIntervalChanged(int a)
        {
            // The interval is forwarded without any range check.
            if (this.m_DelayIntervalChangedDelegate != null)
                this.m_DelayIntervalChangedDelegate(a);
        }

        /// <summary>Construct a _IValreTecControllerEvents_SinkHelper instance.</summary>
        internal _IValreTecControllerEvents_SinkHelper()
            : base()
        {
            // The cookie stays zero until the provider stores the value returned by Advise.
            // Unadvise later needs that value to detach this sink.
            this.m_dwCookie = 0;
            this.m_ServiceStoppingDelegate = null;
            this.m_LogLevelChangedDelegate = null;
            this.m_LogFileChangedDelegate = null;
            this.m_DelayedStartChangedDelegate = null;
            this.m_DelayIntervalChangedDelegate = null;
        }
    }
}
