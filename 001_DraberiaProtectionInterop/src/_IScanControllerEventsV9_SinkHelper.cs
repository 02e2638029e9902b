namespace Draberia.Protection.Interop
{
    using System.Runtime.InteropServices;


    // This class implements the event interface and is instantiated in the
    // advise call to the connection point. It finds the delegate to
    // call when a method on the default source interface is invoked.
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class _IScanControllerEventsV9_SinkHelper : _IScanControllerEventsV9
    {

        public void EnableDDSIGMalformedDetectionsOptionChanged(bool enable)
        { 
            // A call before a handler is assigned finds the field null and does nothing.
            if (m_EnableDDSIGMalformedDetectionsOptionChangedDelegate != null)
            {
                m_EnableDDSIGMalformedDetectionsOptionChangedDelegate(enable);
            }
        }
        
        internal _IScanControllerEventsV9_SinkHelper()
        {
            // The cookie stays 0 until Advise returns the real one.
            m_dwCookie = 0;
            m_EnableDDSIGMalformedDetectionsOptionChangedDelegate = null;
        }
    }
}
