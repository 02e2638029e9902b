/*
 * Lets a .NET event provider attach to a COM object's event connection point and keep track of the
 * sink helpers attached there. The constructor holds the object only as a connection point
 * container, through a weak reference. Init looks up the connection point for one event interface
 * and starts an empty sink list. Dispose releases the sinks.
 */
#pragma warning disable 1591

namespace Draberia.Protection.Interop {
	using System;
	using System.Runtime.InteropServices;

	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed partial class _IPeripheralControllerEvents_SinkHelper {
		internal _IPeripheralControllerEvents_SinkHelper() {
			m_dwCookie = 0;
		}
	}

	internal sealed partial class _IPeripheralControllerEvents_EventProvider : IDisposable {
		private void Init() {
			System.Runtime.InteropServices.ComTypes.IConnectionPoint connPt = null;

			// Interface ID of the event interface whose connection point is requested from the
			// container.
			System.Guid coSinkIID = new System.Guid(new byte[]{57, 54, 90, 213, 247, 36, 173, 75, 165, 101, 228, 11, 117, 67, 3, 113});
			((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) m_wkConnectionPointContainer.Target).FindConnectionPoint(ref coSinkIID, out connPt);
			m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)connPt;

			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		public _IPeripheralControllerEvents_EventProvider(object pUnknown)
        {
			// The weak reference lets the COM object be collected while this provider still
			// exists; the cast throws if the object is not a connection point container.
			m_wkConnectionPointContainer = new WeakReference((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pUnknown);
		}
		public void Dispose()
		{
			ReleaseSinks();
			GC.SuppressFinalize(this);
		}
	}
}
#pragma warning restore 1591
