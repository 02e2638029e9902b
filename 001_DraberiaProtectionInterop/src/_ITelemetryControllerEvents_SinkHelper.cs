/*
 * COM sink for TelemetryConfigChanged. It forwards the option name and its untyped value to the
 * delegate field if one is set and ignores the call otherwise.
 */
using System.Runtime.InteropServices;
using Draberia.Protection.Interop;

namespace Draberia.Protection.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public class _ITelemetryControllerEvents_SinkHelper : _ITelemetryControllerEvents
	{
		public _ITelemetryControllerEvents_TelemetryConfigChangedEventHandler m_TelemetryConfigChangedDelegate;

		/// <summary>
		/// Cookie from Advise, kept so that the provider can Unadvise this sink.
		/// </summary>
		public int m_dwCookie;

		public void TelemetryConfigChanged(_TelemetryConfigOptionName Option, object Value)
		{
			if (this.m_TelemetryConfigChangedDelegate != null)
			{
				this.m_TelemetryConfigChangedDelegate(Option, Value);
			}
		}

		internal _ITelemetryControllerEvents_SinkHelper()
		{
            m_dwCookie = 0;
            m_TelemetryConfigChangedDelegate = null;
		}
	}
}
