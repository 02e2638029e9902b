/*
 * COM sink for TelemetryFeatureEnabledChanged. The feature and its new enabled flag go to the
 * delegate field when it is set, and the call is a no-op otherwise.
 */
using System.Runtime.InteropServices;
using Draberia.Protection.Interop;

namespace Draberia.Protection.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public class _ITelemetryControllerEventsV3_SinkHelper : _ITelemetryControllerEventsV3
	{
		public _ITelemetryControllerEventsV3_TelemetryFeatureEnabledChangedEventHandler m_TelemetryFeatureEnabledChangedDelegate;

		/// <summary>
		/// Advise cookie, stored by the provider so that it can Unadvise exactly this sink.
		/// </summary>
		public int m_dwCookie;

		public void TelemetryFeatureEnabledChanged(_TelemetryFeature Feature, bool Value)
		{
			if (this.m_TelemetryFeatureEnabledChangedDelegate != null)
			{
				this.m_TelemetryFeatureEnabledChangedDelegate(Feature, Value);
			}
		}

		internal _ITelemetryControllerEventsV3_SinkHelper()
		{
            m_dwCookie = 0;
            m_TelemetryFeatureEnabledChangedDelegate = null;
		}
	}
}
