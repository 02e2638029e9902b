/*
 * Receives seven callbacks about a game mode and its app list, and forwards each one to its own
 * delegate field. Any field left null is skipped, so a callback with no delegate on this helper is
 * dropped.
 */
using Draberia.Protection.Interop;
using System.Runtime.InteropServices;

namespace Draberia.Protection.Interop
{
	[ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
	public sealed partial class _IRTPControllerEventsV5_SinkHelper
	{
		public void GameModeEntered()
		{
			if (m_GameModeEnteredDelegate != null)
			{
				m_GameModeEnteredDelegate.Invoke();
			}
		}

		public void GameModeExited()
		{
			if (m_GameModeExitedDelegate != null)
			{
				m_GameModeExitedDelegate.Invoke();
			}
		}

		public void AutoGameModeSwitchingChanged(bool enabled)
		{
			if (m_AutoGameModeSwitchingChangedDelegate != null)
			{
				m_AutoGameModeSwitchingChangedDelegate.Invoke(enabled);
			}
		}

		/// <summary>
		/// The three strings are passed to the delegate exactly as received, with no null or empty
		/// check.
		/// </summary>
		public void GameModeAppAdded(string name, string processFile, string fullPath)
		{
			if (m_GameModeAppAddedDelegate != null)
			{
				m_GameModeAppAddedDelegate.Invoke(name, processFile, fullPath);
			}
		}

		public void GameModeAppRemoved(string name, string processFile, string fullPath)
		{
			if (m_GameModeAppRemovedDelegate != null)
			{
				m_GameModeAppRemovedDelegate.Invoke(name, processFile, fullPath);
			}
		}

		public void GameModeAppsCleared()
		{
			if (m_GameModeAppsClearedDelegate != null)
			{
				m_GameModeAppsClearedDelegate.Invoke();
			}
		}

		public void GameModeAppUpdated(string name, string processFile, string fullPath)
		{
			if (m_GameModeAppUpdatedDelegate != null)
			{
				m_GameModeAppUpdatedDelegate.Invoke(name, processFile, fullPath);
			}
		}

		/// <summary>
		/// The cookie and all seven delegates start cleared, so each callback method is a no-op
		/// until its field is assigned.
		/// </summary>
		internal _IRTPControllerEventsV5_SinkHelper()
		{
			m_dwCookie = 0;
			m_GameModeEnteredDelegate = null;
			m_GameModeExitedDelegate = null;
			m_AutoGameModeSwitchingChangedDelegate = null;
			m_GameModeAppAddedDelegate = null;
			m_GameModeAppRemovedDelegate = null;
			m_GameModeAppsClearedDelegate = null;
			m_GameModeAppUpdatedDelegate = null;
		}
	}
}
