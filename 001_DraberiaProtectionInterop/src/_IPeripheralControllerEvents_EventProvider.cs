/*
 * Locates one COM connection point on a container held only through a weak reference, and sets up
 * a list for event sink helpers. The constructor just stores the reference, so Init must run
 * before the connection point is used; Dispose calls ReleaseSinks, then suppresses finalization.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Draberia.Protection.Interop {
  
  // Event source helper class
  internal sealed partial class _IPeripheralControllerEvents_EventProvider : System.IDisposable {
    
    /// <summary>
    /// If the weakly held container has been collected, Target is null and the FindConnectionPoint
    /// call throws.
    /// </summary>
    private void Init() {
      IConnectionPoint pConnPoint = null;
      
      // {D55A3639-24F7-4BAD-A565-E40B75430371}
      System.Guid g = new System.Guid(new byte[] {
        0x39,0x36,0x5a,0xd5,0xf7,0x24,0xad,0x4b,0xa5,0x65,0xe4,0x0b,0x75,0x43,0x03,0x71});
      ((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref g, out pConnPoint);

      this.m_ConnectionPoint = ((IConnectionPoint)(pConnPoint));
      this.m_aEventSinkHelpers = new System.Collections.ArrayList();
    }
    
    public _IPeripheralControllerEvents_EventProvider(object pUnk) {
      // The weak reference does not keep the COM object alive; a pUnk that isn't a container
      // throws InvalidCastException here.
      this.m_wkConnectionPointContainer = new System.WeakReference(((IConnectionPointContainer)(pUnk)), false);
    }
    
    public void Dispose() {
      this.ReleaseSinks();
      System.GC.SuppressFinalize(this);
    }
  }
}
