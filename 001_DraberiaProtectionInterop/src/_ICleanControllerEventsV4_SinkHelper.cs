/*
 * Receives ShutdownService and StartMainUI calls from a COM source and forwards each to its
 * delegate when one is set; StartMainUI passes its flags on unchanged. m_dwCookie holds the Advise
 * cookie used to disconnect the sink.
 */
using System.Runtime.InteropServices;
namespace Draberia.Protection.Interop;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _ICleanControllerEventsV4_SinkHelper : _ICleanControllerEventsV4
{
   public _ICleanControllerEventsV4_ShutdownServiceEventHandler m_ShutdownServiceDelegate;
   public _ICleanControllerEventsV4_StartMainUIEventHandler m_StartMainUIDelegate;
   public int m_dwCookie;
   public void ShutdownService()
   {
      if (m_ShutdownServiceDelegate != null)
      {
         m_ShutdownServiceDelegate();
      }
   }

   public void StartMainUI(uint flags)
   {
      if (m_StartMainUIDelegate != null)
      {
         m_StartMainUIDelegate(flags);
      }
   }

   internal _ICleanControllerEventsV4_SinkHelper()
   {
      m_dwCookie = 0;
      m_ShutdownServiceDelegate = null;
      m_StartMainUIDelegate = null;
   }
}
