using System;

namespace Draberia.Protection.Interop
{
    /// <summary>SinkHelper class to receive <see cref="T:global::Draberia.Protection.Interop._IValreTecControllerEventsV2" /> events.</summary>
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None), global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _IValreTecControllerEventsV2_SinkHelper : global::System.Object, _IValreTecControllerEventsV2
    {
        /// <summary>Assigned cookie.</summary>
        public int m_dwCookie;

        /// <summary>Delegate to handle UIComponentsUpdated event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEventsV2_UIComponentsUpdatedEventHandler m_UIComponentsUpdatedDelegate;

        /// <summary>Delegate to handle ShutdownUI event, or null.</summary>
        public global::Draberia.Protection.Interop._IValreTecControllerEventsV2_ShutdownUIEventHandler m_ShutdownUIDelegate;

        /// <summary>Raises the UIComponentsUpdated event.</summary>
        public void UIComponentsUpdated()
        {
            // Sinks made for ShutdownUI leave this delegate null and ignore the call.
            if (this.m_UIComponentsUpdatedDelegate != null)
                this.m_UIComponentsUpdatedDelegate();
        }

        /// <summary>Raises the ShutdownUI event.</summary>
        public void ShutdownUI()
        {
            // The service sends this to every advised sink. Only a sink created for ShutdownUI
            // forwards it.
            if (this.m_ShutdownUIDelegate != null)
                this.m_ShutdownUIDelegate();
        }

        /// <summary>Construct a _IValreTecControllerEventsV2_SinkHelper instance.</summary>
        internal _IValreTecControllerEventsV2_SinkHelper()
            : base()
        {
            // The cookie stays zero until Advise assigns one. Unadvise needs the assigned value.
            this.m_dwCookie = 0;
            this.m_UIComponentsUpdatedDelegate = null;
            this.m_ShutdownUIDelegate = null;
        }
    }
}
