/*
 * Receives two callbacks of one event interface, a threat detection and a prompt for action, and
 * passes their arguments unchanged to whichever of its two delegates is set. A helper may have
 * neither, one or both delegates set.
 */
namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class _IRTPControllerEventsV9_SinkHelper
    {
        /// <summary>
        /// Does nothing when no handler is set for this callback, regardless of the other delegate.
        /// </summary>
        public void ThreatDetectedCallbackV3(string bstrModuleName, int dwPID, string bstrCachedFileSHA256, int dwFlags, string bstrCommandLine, _RTPDetectedThreatType tDetectedThreatType, string bstrThreatName)
        {
            if (this.m_ThreatDetectedCallbackV3Delegate != null)
            {
                this.m_ThreatDetectedCallbackV3Delegate(bstrModuleName, dwPID, bstrCachedFileSHA256, dwFlags, bstrCommandLine, tDetectedThreatType, bstrThreatName);
            }
        }

        /// <summary>
        /// The 64-bit event UID and the prompt options reach the handler exactly as the source sent
        /// them.
        /// </summary>
        public void PromptForActionCallbackV2(ulong dwEventUID, int dwPID, string bstrModuleName, int dwDetectionFlags, string bstrCachedFileSHA256, _RTPDetectedThreatType tDetectedThreatType, _RTPPromptOptions tThreatPromptOptions, string bstrCommandLine)
        {
            if (this.m_PromptForActionCallbackV2Delegate != null)
            {
                this.m_PromptForActionCallbackV2Delegate(dwEventUID, dwPID, bstrModuleName, dwDetectionFlags, bstrCachedFileSHA256, tDetectedThreatType, tThreatPromptOptions, bstrCommandLine);
            }
        }
        /// <summary>
        /// Both delegates start null and the cookie 0, so a callback that arrives before its
        /// delegate is assigned is ignored.
        /// </summary>
        internal _IRTPControllerEventsV9_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ThreatDetectedCallbackV3Delegate = null;
            this.m_PromptForActionCallbackV2Delegate = null;
        }
    }
}
