/*
 * Receives calls from a COM event source and passes each one to a managed delegate held on the
 * instance. Each public method stands for one event: it checks its own delegate field and, if one
 * is set, invokes it with the same arguments; if none is set, the call does nothing. The internal
 * constructor clears the cookie and every delegate, so a new instance has no handler attached.
 * Because of ClassInterfaceType.None, COM gets no automatic class interface for this type, and
 * FHidden hides it from type library browsers.
 */
namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IAEControllerEvents_SinkHelper
    {
        /// <summary>
        /// Gets the new state as a plain int and passes it on without checking it.
        /// </summary>
        public void StateChanged(int newState)
        {
            // A null delegate means no handler is attached for this event, so the call is ignored
            // and no NullReferenceException is thrown.
            if ((this.m_StateChangedDelegate != null))
            {
                this.m_StateChangedDelegate(newState);
                return;
            }
        }

        public void OptionChanged(_AeOptionName optionChanged, int optionStatus)
        {
            if ((this.m_OptionChangedDelegate != null))
            {
                this.m_OptionChangedDelegate(optionChanged, optionStatus);
                return;
            }
        }

        public void AppInjectedNotification(string appPath)
        {
            if ((this.m_AppInjectedNotificationDelegate != null))
            {
                this.m_AppInjectedNotificationDelegate(appPath);
                return;
            }
        }

        /// <summary>
        /// All five strings, including CVE and mitre, are passed unchanged and in the same order,
        /// so the delegate's parameter order has to match this signature.
        /// </summary>
        public void ExploitBlockNotification(string app, string module, string details, string CVE, string mitre)
        {
            if ((this.m_ExploitBlockNotificationDelegate != null))
            {
                this.m_ExploitBlockNotificationDelegate(app, module, details, CVE, mitre);
                return;
            }
        }

        public void ExclusionNotification(_AeExclusionEventType eventType, string module, string creationTime, string modificationTime)
        {
            if ((this.m_ExclusionNotificationDelegate != null))
            {
                this.m_ExclusionNotificationDelegate(eventType, module, creationTime, modificationTime);
                return;
            }
        }

        public void ExploitListNotification(_AeExploitListEventType eventType, string module, string creationTime, string modificationTime)
        {
            if ((this.m_ExploitListNotificationDelegate != null))
            {
                this.m_ExploitListNotificationDelegate(eventType, module, creationTime, modificationTime);
                return;
            }
        }

        public void ProtectedAppNotification(_AeProtectedAppEventType eventType, string appPath)
        {
            if ((this.m_ProtectedAppNotificationDelegate != null))
            {
                this.m_ProtectedAppNotificationDelegate(eventType, appPath);
                return;
            }
        }

        /// <summary>
        /// Count arrives as an unsigned 64-bit value and reaches the delegate unchanged, with no
        /// narrowing.
        /// </summary>
        public void BlockCountNofitication(ulong Count)
        {
            if ((this.m_BlockCountNofiticationDelegate != null))
            {
                this.m_BlockCountNofiticationDelegate(Count);
                return;
            }
        }

        /// <summary>
        /// Only forwards the application path and quarantine folder to the handler and does no file
        /// work here.
        /// </summary>
        public void DoCollectBrowserCacheFiles(string appPath, string strQuarantineFolder)
        {
            if ((this.m_DoCollectBrowserCacheFilesDelegate != null))
            {
                this.m_DoCollectBrowserCacheFilesDelegate(appPath, strQuarantineFolder);
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a sink; every delegate starts null
        /// until one is assigned.
        /// </summary>
        internal _IAEControllerEvents_SinkHelper()
        {
            // Zero means no connection has been registered yet; a real cookie comes from
            // IConnectionPoint.Advise.
            this.m_dwCookie = 0;
            this.m_StateChangedDelegate = null;
            this.m_OptionChangedDelegate = null;
            this.m_AppInjectedNotificationDelegate = null;
            this.m_ExploitBlockNotificationDelegate = null;
            this.m_ExclusionNotificationDelegate = null;
            this.m_ExploitListNotificationDelegate = null;
            this.m_ProtectedAppNotificationDelegate = null;
            this.m_BlockCountNofiticationDelegate = null;
            this.m_DoCollectBrowserCacheFilesDelegate = null;
        }
    }
}
