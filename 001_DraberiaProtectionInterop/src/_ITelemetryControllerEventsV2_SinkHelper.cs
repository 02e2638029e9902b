/*
 * COM sink for DomainComputersCountResponse. The unsigned Result goes unchanged to the delegate
 * field if one is set and is dropped otherwise.
 */
using System.Runtime.InteropServices;
using Draberia.Protection.Interop;

namespace Draberia.Protection.Interop
{
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public class _ITelemetryControllerEventsV2_SinkHelper : _ITelemetryControllerEventsV2
	{
		public _ITelemetryControllerEventsV2_DomainComputersCountResponseEventHandler m_DomainComputersCountResponseDelegate;

		/// <summary>
		/// Set by the provider from Advise and used to Unadvise this sink.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// uint is passed straight through, so the full unsigned range reaches the handler.
		/// </summary>
		public void DomainComputersCountResponse(uint Result)
		{
			if (this.m_DomainComputersCountResponseDelegate != null)
			{
				this.m_DomainComputersCountResponseDelegate(Result);
			}
		}

		internal _ITelemetryControllerEventsV2_SinkHelper()
		{
            m_dwCookie = 0;
            m_DomainComputersCountResponseDelegate = null;
		}
	}
}
