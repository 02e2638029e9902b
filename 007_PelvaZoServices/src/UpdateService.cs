/*
 * Wraps an update controller taken from a service context and mirrors its settings and status for
 * subscribers. The controller arrives through the NewServiceContextCreated event, and then Init
 * runs. Until that happens, any member that touches the controller dereferences a null field.
 * Property setters write through to the controller but leave the cached fields alone. The private
 * handlers update those fields and re-raise the matching events, so a getter shows a new value
 * only after the handler for it has run. The unsubscribe routine passes each of the seventeen
 * events to a helper that detaches subscribers.
 */
using DryIoc;
using Draberia.Protection.Interop;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;
using System;
using System.Diagnostics;
using System.Globalization;

namespace PelvaZo.Services
{
    public partial class UpdateService : IUpdateService
    {
        #region Events
        /// <summary>
        /// Each event is raised from a handler below, and the handlers that update cached fields
        /// raise their events after those fields are refreshed.
        /// </summary>
        public event Action<string, _UpdatePackageType, string, bool> UpdateApplied;
        public event Action<_UpdatePackageType, bool, string> UpdateAvailable;
        public event Action<string, _UpdatePackageType, string, bool> UpdateDownloaded;
        public event Action<_UpdatePackageType, _UpdatePhase, int, int, int> UpdateProgress;
        public event Action<_UpdateControllerState> ControllerState;
        public event Action<_UpdatePhase> UpdatePhaseChanged;
        public event Action<bool> IsInstallerUpdatePendingChanged;
        public event Action<DateTime> DbPublicationDateChanged;
        public event Action<DateTime> LastDbUpdateTimeStampChanged;
        public event Action<string> ControllersVersionChanged;
        public event Action<string> DbClsPkgVersionChanged;
        public event Action<bool> AutoUpdateDbClsChanged;
        public event Action<bool> AutoUpdateSdkCtlrChanged;
        public event Action<uint> UpdateCheckIntervalChanged;
        public event Action<string> DbVersionChanged;
        public event Action<bool> BetaChannelUpdatesChanged;
        public event Action ShutdownUI;
        #endregion Events

        #region Member Variables
        /// <summary>
        /// This is null until OnNewServiceContextCreated sees the update controller id, and it is
        /// replaced if another such context arrives.
        /// </summary>
        private IUpdateControllerX _updateController;
        private readonly IOSFacilities _osFacilities;

        /// <summary>
        /// These are cached copies of controller state, and only the event handlers below assign
        /// them, never the property setters.
        /// </summary>
        private _UpdatePhase _updatePhase;
        private bool   _isInstallerUpdatePending;
        private DateTime _dbPublicationDate;
        private DateTime _lastDbUpdateTimeStamp;
        private string _controllersVersion;
        private string _dbClsPkgVersion;
        private bool _autoUpdateDbCls;
        private bool _autoUpdateSdkCtlr;
        private uint _updateCheckInterval;
        private string _programVersion;
        private string _dbVersion;
        private bool _betaChannelUpdates;
        /// <summary>
        /// This is true while a controllers package is installing; OnUpdateProgress sets and clears
        /// it.
        /// </summary>
        private bool _isComponentUpdateInProgress;
        #endregion Member Variables

        public UpdateService(IValreTec valreTec, IOSFacilities osFacilities, IUnsubscriptionService unsubscriptionService)
        {
            _osFacilities = osFacilities;
            // The controller is not injected here; it is resolved from the context this event
            // supplies.
            valreTec.NewServiceContextCreated += OnNewServiceContextCreated;

            // The routine is registered under the class name, so a second instance's registration
            // would be dropped by TryAdd.
            unsubscriptionService.RegisterForUnsubscription(nameof(UpdateService), UnsubscribeViewModels);
        }

        #region Properties
        public _UpdatePhase UpdatePhase { get { return _updatePhase; } }
        public bool IsInstallerUpdatePending { get { return _isInstallerUpdatePending; } }
        public DateTime DbPublicationDate { get { return _dbPublicationDate; } }
        public string ControllersVersion { get { return _controllersVersion; } }
        public string DbClsPkgVersion { get { return _dbClsPkgVersion; } }
        public string ProgramVersion { get { return _programVersion; } }
        public string DbVersion { get { return _dbVersion; } }
        public bool IsComponentUpdateInProgress { get { return _isComponentUpdateInProgress; } }
        public DateTime LastDbUpdateTimeStamp { get { return _lastDbUpdateTimeStamp; } }
        /// <summary>
        /// The setter never writes _autoUpdateDbCls; the getter returns the new value only after
        /// OnConfigurationChanged reports it.
        /// </summary>
        public bool AutoUpdateDbCls 
        { 
            get { return _autoUpdateDbCls; }
            set
            {
                if (_autoUpdateDbCls != value)
                {
                    // Turning auto-update off from a non-elevated thread goes through the
                    // assistant process with --DisableAutoDbcls. Turning it on, or any change made
                    // while elevated, is written to the controller directly.
                    if (!value && !_osFacilities.IsThreadElevated())
                        _osFacilities.RunDraberiaAssistant("--DisableAutoDbcls");
                    else
                        _updateController.AutoUpdateDbCls = value;
                }
            }
        }
        public bool AutoUpdateSdkCtlr 
        { 
            get { return _autoUpdateSdkCtlr; } 
            set
            {
                // The controller is written only when the value differs from the cache, and the
                // cache itself changes later in OnConfigurationChanged.
                if (_autoUpdateSdkCtlr != value)
                _updateController.AutoUpdateSdkCtlr = value;
            }
        }
        public uint UpdateCheckInterval 
        { 
            get { return _updateCheckInterval; } 
            set 
            {
                // This follows the same rule: the value is forwarded only on a difference, and the
                // cached interval waits for the configuration callback.
                if (_updateCheckInterval != value)
                _updateController.UpdateCheckInterval = value;
            }
        }
        public bool BetaChannelUpdates
        {
            get { return _betaChannelUpdates; }
            set
            {
                // The beta flag is forwarded only when it differs, and the cached field is updated
                // by OnConfigurationChanged.
                if (_betaChannelUpdates != value)
                    _updateController.BetaChannelUpdates = value;
            }
        }
        #endregion Properties

        #region Internal Methods
        public bool HasCheckedForDbUpdate()
        {
            // The controller reports its answer through an out parameter, which is returned as the
            // result.
            _updateController.HasCheckedForDbUpdate(out bool retVal);
            return retVal;
        }

        public void GetUpdateDetails(_UpdatePackageType updPkgType, out bool updatePending, out string filePath, out string newVersion)
        {
            _updateController.GetUpdateDetails(updPkgType, out updatePending, out filePath, out newVersion);
        }

        public uint Update(bool chkInstaller, bool chkSdkCtlr, bool chkDbClsEng, bool autoApply)
        {
            uint retVal;
            // retVal is whatever the controller writes back, and it is passed on unchanged.
            _updateController.Update(chkInstaller, chkSdkCtlr, chkDbClsEng, autoApply, out retVal);
            return retVal;
        }

        public bool EnableOneTimeDeepScan()
        {
            // Only NotImplementedException from the controller maps to false; any other exception
            // propagates to the caller.
            try
            {
                _updateController.CODATDatabaseMode = _CODATDatabaseMode.CODATDatabaseMode_Deep;
                return true;
            }
            catch (NotImplementedException)
            {
                return false;
            }
        }

        public void InstallNow()
        {
            // Only the pending flag and installer path are used here; the new version is
            // discarded.
            GetUpdateDetails(_UpdatePackageType.UpdatePackageType_Installer, out var updatePending, out var pathName, out _);

            if (updatePending)
            {
                // The installer gets "/channel beta" when the cached beta flag is set and an empty
                // argument string otherwise.
                string extraParms = "";
                if (BetaChannelUpdates)
                    extraParms = "/channel beta";

                _osFacilities.LaunchProcess(pathName, extraParms, ProcessWindowStyle.Normal);
            }
        }

        public void ReplaceUI(uint sessionId)
        {
            _updateController.ReplaceUI(sessionId);
        }
        #endregion Internal Methods

        #region Private Methods
        private void UnsubscribeViewModels()
        {
            // An event's delegate can only be changed inside its own class, so each call passes
            // the current delegate together with a lambda that removes a handler.
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<string, _UpdatePackageType, string, bool>>(UpdateApplied, del => UpdateApplied -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<_UpdatePackageType, bool, string>>(UpdateAvailable, del => UpdateAvailable -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<string, _UpdatePackageType, string, bool>>(UpdateDownloaded, del => UpdateDownloaded -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<_UpdatePackageType, _UpdatePhase, int, int, int>>(UpdateProgress, del => UpdateProgress -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<_UpdateControllerState>>(ControllerState, del => ControllerState -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<_UpdatePhase>>(UpdatePhaseChanged, del => UpdatePhaseChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<bool>>(IsInstallerUpdatePendingChanged, del => IsInstallerUpdatePendingChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<DateTime>>(DbPublicationDateChanged, del => DbPublicationDateChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<DateTime>>(LastDbUpdateTimeStampChanged, del => LastDbUpdateTimeStampChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<string>>(ControllersVersionChanged, del => ControllersVersionChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<string>>(DbClsPkgVersionChanged, del => DbClsPkgVersionChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<bool>>(AutoUpdateDbClsChanged, del => AutoUpdateDbClsChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<bool>>(AutoUpdateSdkCtlrChanged, del => AutoUpdateSdkCtlrChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<uint>>(UpdateCheckIntervalChanged, del => UpdateCheckIntervalChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<string>>(DbVersionChanged, del => DbVersionChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action<bool>>(BetaChannelUpdatesChanged, del => BetaChannelUpdatesChanged -= del);
            ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action>(ShutdownUI, del => ShutdownUI -= del);
        }
        #endregion Private Methods

        #region Event Handlers

        #region Service Event Handlers
        private void OnNewServiceContextCreated(DryIoc.IResolverContext resolverContext, _ControllerId controllerId)
        {
            // Contexts created for other controllers are ignored.
            if (controllerId != _ControllerId.ControllerId_UpdateController)
                return;

            // Init runs after the assignment, each time a matching context arrives.
            _updateController = resolverContext.Resolve<IUpdateControllerX>();
            Init();
        }

        private void OnConfigurationChanged(_UpdateConfigOptions option, object value)
        {
            // Options not listed here fall through without changing anything.
            switch(option)
            {
                case _UpdateConfigOptions.UpdateConfigOptions_UpdateCheckInterval:
                    // Convert.ToUInt32 accepts any convertible value; for example, a boxed int 60
                    // gives 60u. It throws OverflowException for negative input.
                    _updateCheckInterval = Convert.ToUInt32(value);
                    UpdateCheckIntervalChanged?.Invoke(_updateCheckInterval);
                    break;
                case _UpdateConfigOptions.UpdateConfigOptions_AutoUpdateDbCls:
                    // Unboxing throws InvalidCastException if value is not a boxed bool, and this
                    // holds for the three bool options.
                    _autoUpdateDbCls = (bool)value;
                    AutoUpdateDbClsChanged?.Invoke(_autoUpdateDbCls);
                    break;
                case _UpdateConfigOptions.UpdateConfigOptions_AutoUpdateSdkCtlr:
                    _autoUpdateSdkCtlr = (bool)value;
                    AutoUpdateSdkCtlrChanged?.Invoke(_autoUpdateSdkCtlr);
                    break;
                case _UpdateConfigOptions.UpdateConfigOption_BetaChannelUpdates:
                    _betaChannelUpdates = (bool)value;
                    BetaChannelUpdatesChanged?.Invoke(_betaChannelUpdates);
                    break;
            }    
        }

        private void OnUpdateApplied(string filePath, _UpdatePackageType updPkgType, string newVersion, bool successful)
        {
            // A failed update skips the cache refresh but is still re-raised below.
            if (successful)
            {
                switch (updPkgType)
                {
                    case _UpdatePackageType.UpdatePackageType_Controllers:
                        // The controllers version is stored and raised on every success, even when
                        // unchanged, unlike the database fields.
                        _controllersVersion = newVersion;
                        ControllersVersionChanged?.Invoke(_controllersVersion);
                        break;
                    case _UpdatePackageType.UpdatePackageType_DBClsPkg:
                        if (_dbClsPkgVersion != newVersion)
                        {
                            _dbClsPkgVersion = newVersion;
                            DbClsPkgVersionChanged?.Invoke(_dbClsPkgVersion);
                        }

                        // The database version, publication date and timestamp are read back from
                        // the controller, and each raises its event only when it differs from the
                        // cache.
                        string tempVer = _updateController.DBVersion;
                        if (_dbVersion != tempVer)
                        {
                            _dbVersion = tempVer;
                            DbVersionChanged?.Invoke(_dbVersion);
                        }

                        // The controller gives seconds since the Unix epoch, and .DateTime yields
                        // that UTC clock time with Kind Unspecified; for example, 3600 becomes one
                        // hour past the epoch.
                        DateTime tempDt = DateTimeOffset.FromUnixTimeSeconds(_updateController.DBPublicationDate).DateTime;
                        if (_dbPublicationDate != tempDt)
                        {
                            _dbPublicationDate = tempDt;
                            DbPublicationDateChanged?.Invoke(_dbPublicationDate);
                        }

                        // RoundtripKind keeps the kind the string encodes: a trailing Z gives Utc,
                        // an offset gives converted Local time, and no marker gives Unspecified. A
                        // malformed string throws FormatException.
                        DateTime tempLastDbUpdateTimeStampDt = DateTime.Parse(_updateController.LastDbUpdateTimeStamp,
                                                                               CultureInfo.InvariantCulture,
                                                                               DateTimeStyles.RoundtripKind);
                        // DateTime comparison uses ticks only, so a change of Kind alone raises
                        // nothing.
                        if (tempLastDbUpdateTimeStampDt != _lastDbUpdateTimeStamp)
                        {
                            _lastDbUpdateTimeStamp = tempLastDbUpdateTimeStampDt;
                            LastDbUpdateTimeStampChanged?.Invoke(_lastDbUpdateTimeStamp);
                        }
                        break;
                }
            }

            // This is raised last, so subscribers that read the properties already see refreshed
            // values.
            UpdateApplied?.Invoke(filePath, updPkgType, newVersion, successful);
        }


        private void OnUpdateDownloaded(string filePath, _UpdatePackageType updPkgType, string newVersion, bool downloadSuccessful)
        {
            if (updPkgType == _UpdatePackageType.UpdatePackageType_Installer)
            {
                // The flag takes the download outcome, so a failed installer download clears it,
                // and the event fires even when the value is unchanged.
                _isInstallerUpdatePending = downloadSuccessful;
                IsInstallerUpdatePendingChanged?.Invoke(_isInstallerUpdatePending);
            }

            UpdateDownloaded?.Invoke(filePath, updPkgType, newVersion, downloadSuccessful);
        }

        private void OnUpdateProgress(_UpdatePackageType updPkgType, _UpdatePhase phase, int stage, int stageCount, int errorCode)
        {
            // Progress is raised before the fields change, so its subscribers still see the
            // previous UpdatePhase and IsComponentUpdateInProgress.
            UpdateProgress?.Invoke(updPkgType, phase, stage, stageCount, errorCode);

            // Installing a controllers package sets the flag, InstallDone for any package type
            // clears it, and other phases leave it as it is.
            if (phase == _UpdatePhase.UpdatePhase_Installing && updPkgType == _UpdatePackageType.UpdatePackageType_Controllers)
                _isComponentUpdateInProgress = true;
            else if (phase == _UpdatePhase.UpdatePhase_InstallDone)
                _isComponentUpdateInProgress = false;

            // Only transitions are reported; for example, repeated Installing progress raises
            // UpdatePhaseChanged once.
            if (_updatePhase != phase)
            {
                _updatePhase = phase;
                UpdatePhaseChanged?.Invoke(_updatePhase);
            }
        }


        /// <summary>
        /// This handler and the two after it forward controller notifications to subscribers
        /// unchanged.
        /// </summary>
        private void OnShutdownUI()
        {
            ShutdownUI?.Invoke();
        }

        private void OnControllerState(_UpdateControllerState state)
        {
            ControllerState?.Invoke(state);
        }

        private void OnUpdateAvailable(_UpdatePackageType updPkgType, bool pUpdateAvailable, string pNewVersion)
        {
            UpdateAvailable?.Invoke(updPkgType, pUpdateAvailable, pNewVersion);
        }

        #endregion Service Event Handlers
        #endregion Event Handlers
    }
}
