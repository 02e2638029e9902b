/*
 * Controls a protection component: it starts and stops it, manages its exclusion list, answers
 * prompts, tunes BFP settings, and queries browsers for a given user SID. Most state and count
 * properties have a matching event, so callers can keep the values they show current from event
 * handlers instead of polling. IsProtectionEnabled has no event of its own. Exclusions are
 * addressed by string ids, which GetExclusionIDs lists and MWACExclusionDetails carries.
 */
using System;
using System.Collections.Generic;
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces
{
    public interface IMWACService
    {
        event Action<_MwacState> ProtectionStateChanged;
        event Action<_MwacStatus> ProtectionStatusChanged;
        event Action<MWACExclusionDetails> ExclusionAdded;
        event Action<MWACExclusionDetails> ExclusionRemoved;
        event Action<MWACExclusionDetails> ExclusionUpdated;
        event Action ExclusionsCleared;
        event Action<int> IpBlockCountChanged;
        event Action<int> DomainBlockCountChanged;
        event Action<int> ProcessBlockCountChanged;
        event Action<int> TotalBlockCountChanged;
        /// <summary>
        /// A prompt describes a pending decision. SendReply, which takes a uint message id and a
        /// _MWACAction, is the declared way to answer.
        /// </summary>
        event Action<MwacActionPromptedDetails> MwacActionPrompted;
        event Action<WebsiteBlockedNotificationDetails> WebsiteBlocked;
        event Action<bool> BFPStateChanged;
        event Action<bool> RemoteDesktopStateChanged;
        event Action<BFPTriggerSettings> BFPTriggerSettingsChanged;
        event Action<BFPProtocolSettings> BFPProtocolSettingsChanged;
        event Action<DefaultBrowserChangedDetails> DefaultBrowserChanged;
        event Action<BrowserGuardDetectionCount> BrowserGuardDetectionCountUpdated;

        _MwacState ProtectionState { get; }
        _MwacStatus ProtectionStatus { get; }
        int IpBlockCount { get; }
        int DomainBlockCount { get; }
        int ProcessBlockCount { get; }
        int TotalBlockCount { get; }
        BFPSettings BFPSettings { get; }
        bool IsRemoteDesktopEnabled { get; }
        bool IsProtectionEnabled { get; }
        List<MWACExclusionDetails> GetExclusionList();
        string[] GetExclusionIDs();
        /// <summary>
        /// Returns the type and path of one exclusion through out parameters, rather than as a
        /// details object like GetExclusionList does.
        /// </summary>
        void GetExclusion(string id, out _MwacExclusionType type, out string path);
        /// <summary>
        /// Takes no id and returns void, so the id of the new entry has to be read back from
        /// GetExclusionIDs, GetExclusionList or the ExclusionAdded details.
        /// </summary>
        void AddExclusion(_MwacExclusionType type, string data);
        void ClearExclusions();
        void RemoveExclusion(string id);
        void UpdateExclusion(string id, _MwacExclusionType type, string path);
        void SendReply(uint messageId, _MWACAction action);
        void StartProtection();
        void StopProtection();
        void SetBFPEnabled(bool enabled);
        void SetBFPTriggerSettings(BFPTriggerSettings settings);
        void SetBFPProtocolSettings(BFPProtocolSettings settings);
        void RestartBFP();
        void SetUserSid(string sid);
        void GetDefaultBrowser(string userSid, out _WebBrowserID browserID, out string name, out string path);
        /// <summary>
        /// Adds an isBrowserRunning out value to the three outputs of GetDefaultBrowser.
        /// </summary>
        void GetDefaultBrowserEx(string userSid, out _WebBrowserID browserID, out string name, out string path, out bool isBrowserRunning);
        bool IsBrowserInstalled(_WebBrowserID browserId);
        /// <summary>
        /// Returns a bool and also sets isEnabled, so a caller can tell an installed but disabled
        /// entry from an enabled one.
        /// </summary>
        bool IsBgInstalled(string userSid, _WebBrowserID browserId, out bool isEnabled);
        bool IsDefaultBrowserBgSupported(string userSid);
    }
}
