/*
 * COM sink for the two cloud-controller events. Each callback forwards its arguments to its
 * delegate field when that field is set and does nothing otherwise. The provider sets just one
 * delegate per instance, so the other callback on that sink is ignored.
 */
using System.Runtime.InteropServices;
using Draberia.Protection.Interop;

namespace Draberia.Protection.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public class _ICloudControllerEvents_SinkHelper : _ICloudControllerEvents
	{
		public _ICloudControllerEvents_EnumerationCompleteEventHandler m_EnumerationCompleteDelegate;

		public _ICloudControllerEvents_UpdateCtlrConfigChangedEventHandler m_UpdateCtlrConfigChangedDelegate;

		/// <summary>
		/// Cookie returned by Advise. The provider's remove methods read it to Unadvise this sink.
		/// </summary>
		public int m_dwCookie;

		public void EnumerationComplete(int ItemsFound)
		{
			if (this.m_EnumerationCompleteDelegate != null)
			{
				this.m_EnumerationCompleteDelegate(ItemsFound);
			}
		}

		/// <summary>
		/// Value is an untyped object that is forwarded as it is. Its meaning depends on Option.
		/// </summary>
		public void UpdateCtlrConfigChanged(_UpdateCtlrConfigOptionName Option, object Value)
		{
			if (this.m_UpdateCtlrConfigChangedDelegate != null)
			{
				this.m_UpdateCtlrConfigChangedDelegate(Option, Value);
			}
		}

		internal _ICloudControllerEvents_SinkHelper()
		{
            m_dwCookie = 0;
            m_EnumerationCompleteDelegate = null;
            m_UpdateCtlrConfigChangedDelegate = null;
		}
	}
}
