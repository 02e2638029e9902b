/*
 * Receives the seven clean-controller callbacks from a COM source and passes each one, with its
 * arguments unchanged, to the matching managed delegate field. A delegate field that is still null
 * makes its callback do nothing. The fields are public so that the code registering the sink can
 * set a delegate and the Advise cookie after construction. A COM source calls every registered
 * sink for each event it raises, so an instance set up for one event still receives the others and
 * ignores them.
 */
using System;
using System.Runtime.InteropServices;
using Draberia.Protection.Interop;

namespace Draberia.Protection.Interop
{
	/// <summary>
	/// ClassInterfaceType.None means COM sees no generated class interface, only the implemented
	/// event interface. FHidden keeps the type out of type-library browsers.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	sealed public class _ICleanControllerEvents_SinkHelper : _ICleanControllerEvents
	{
		/// <summary>
		/// Each delegate field stays null unless it is assigned after construction. While it is
		/// null, its callback is a no-op.
		/// </summary>
		public _ICleanControllerEvents_CleanStateChangedEventHandler m_CleanStateChangedDelegate;

		public _ICleanControllerEvents_QuarantineItemAddedEventHandler m_QuarantineItemAddedDelegate;

		public _ICleanControllerEvents_QuarantineItemRemovedEventHandler m_QuarantineItemRemovedDelegate;

		public _ICleanControllerEvents_StartupCompleteEventHandler m_StartupCompleteDelegate;

		public _ICleanControllerEvents_HistoryLogAddedEventHandler m_HistoryLogAddedDelegate;

		public _ICleanControllerEvents_HistoryLogRemovedEventHandler m_HistoryLogRemovedDelegate;

		public _ICleanControllerEvents_ItemRemediatedEventHandler m_ItemRemediatedDelegate;

		/// <summary>
		/// Holds the cookie that IConnectionPoint.Advise returns for this sink, which is the key
		/// needed to Unadvise it. It stays 0 until it is set.
		/// </summary>
		public int m_dwCookie;

		/// <summary>
		/// The null check keeps a callback for an event this sink was not set up for from throwing
		/// NullReferenceException.
		/// </summary>
		public void CleanStateChanged(_ClientType ClientType, string user, string sid, string device, _CleanState state, int ThreatsInHistory, int ItemsInQuarantine, int ThreatsInHistoryNotResolved)
		{
			if (this.m_CleanStateChangedDelegate != null)
			{
				this.m_CleanStateChangedDelegate(ClientType, user, sid, device, state, ThreatsInHistory, ItemsInQuarantine, ThreatsInHistoryNotResolved);
			}
		}

		/// <summary>
		/// All thirteen arguments are forwarded in the same order, and none of them is checked or
		/// converted.
		/// </summary>
		public void QuarantineItemAdded(_ClientType ClientType, string user, string sid, string device, string id, string path, _CCObjectType detecttype, int cuartid, string ruleid, string threatname, _QuarantineResult result, string AccountName, _CCLinkType linktype)
		{
			if (this.m_QuarantineItemAddedDelegate != null)
			{
				this.m_QuarantineItemAddedDelegate(ClientType, user, sid, device, id, path, detecttype, cuartid, ruleid, threatname, result, AccountName, linktype);
			}
		}

		public void QuarantineItemRemoved(_ClientType ClientType, string user, string sid, string device, string AccountName)
		{
			if (this.m_QuarantineItemRemovedDelegate != null)
			{
				this.m_QuarantineItemRemovedDelegate(ClientType, user, sid, device, AccountName);
			}
		}

		public void StartupComplete()
		{
			if (this.m_StartupCompleteDelegate != null)
			{
				this.m_StartupCompleteDelegate();
			}
		}

		public void HistoryLogAdded(_CCHistoryLogType LogType, DateTime LogTime, string LogDetection, string LogDescription)
		{
			if (this.m_HistoryLogAddedDelegate != null)
			{
				this.m_HistoryLogAddedDelegate(LogType, LogTime, LogDetection, LogDescription);
			}
		}

		/// <summary>
		/// LogTime arrives here as a string, unlike the DateTime in HistoryLogAdded, and is passed
		/// on without being parsed.
		/// </summary>
		public void HistoryLogRemoved(string LogTime, string LogDetection)
		{
			if (this.m_HistoryLogRemovedDelegate != null)
			{
				this.m_HistoryLogRemovedDelegate(LogTime, LogDetection);
			}
		}

		public void ItemRemediated(_ClientType ClientType, string user, string sid, string device, string threatname)
		{
			if (this.m_ItemRemediatedDelegate != null)
			{
				this.m_ItemRemediatedDelegate(ClientType, user, sid, device, threatname);
			}
		}

		/// <summary>
		/// Only code in this assembly can create sinks. Each field starts at 0 or null, which are
		/// also the defaults, so a new sink forwards nothing.
		/// </summary>
		internal _ICleanControllerEvents_SinkHelper()
		{
            m_dwCookie = 0;
            m_CleanStateChangedDelegate = null;
            m_QuarantineItemAddedDelegate = null;
            m_QuarantineItemRemovedDelegate = null;
            m_StartupCompleteDelegate = null;
            m_HistoryLogAddedDelegate = null;
            m_HistoryLogRemovedDelegate = null;
            m_ItemRemediatedDelegate = null;
		}
	}
}
