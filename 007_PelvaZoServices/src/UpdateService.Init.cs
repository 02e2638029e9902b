/*
 * Copies the update controller's current phase, component versions, auto-update switches, check
 * interval, channel choice and database dates into the service's fields, then subscribes the
 * service's handlers to the controller's events. The snapshot is taken before any handler is
 * attached. Every run adds the handlers again with +=, so running it twice on the same controller
 * would make each event reach its handler twice.
 */
using System;
using System.Globalization;

namespace PelvaZo.Services
{
    public partial class UpdateService
    {
        /// <summary>
        /// Reads the versions, dates and settings of the new update controller and subscribes to
        /// its events.
        /// </summary>
        private void Init()
        {
            _updatePhase = _updateController.UpdatePhase;
            _isInstallerUpdatePending = _updateController.IsInstallerUpdatePending;
            _controllersVersion = _updateController.ControllersVersion;
            _dbClsPkgVersion = _updateController.DBClsPkgVersion;
            _programVersion = _updateController.ProgramVersion;
            _dbVersion = _updateController.DBVersion;
            _autoUpdateDbCls = _updateController.AutoUpdateDbCls;
            _autoUpdateSdkCtlr = _updateController.AutoUpdateSdkCtlr;
            _updateCheckInterval = _updateController.UpdateCheckInterval;
            _betaChannelUpdates = _updateController.BetaChannelUpdates;
            // DBPublicationDate is read as Unix seconds. FromUnixTimeSeconds gives an offset of
            // zero, and .DateTime drops that offset, so the field holds UTC clock time with Kind
            // Unspecified.
            _dbPublicationDate = DateTimeOffset.FromUnixTimeSeconds(_updateController.DBPublicationDate).DateTime;
            // RoundtripKind keeps a trailing "Z" as a Utc kind. If the parse fails, for example on
            // null, empty or malformed text, _lastDbUpdateTimeStamp keeps whatever value it held
            // before.
            if (DateTime.TryParse(_updateController.LastDbUpdateTimeStamp, CultureInfo.InvariantCulture,
                                  DateTimeStyles.RoundtripKind, out var lastDbUpdateTimeStamp))
            {
                _lastDbUpdateTimeStamp = lastDbUpdateTimeStamp;
            }

            _updateController.ConfigurationChanged += OnConfigurationChanged;
            _updateController.UpdateProgress += OnUpdateProgress;
            _updateController.ControllerState += OnControllerState;
            _updateController.UpdateAvailable += OnUpdateAvailable;
            _updateController.UpdateDownloaded += OnUpdateDownloaded;
            _updateController.UpdateApplied += OnUpdateApplied;
            _updateController.ShutdownUI += OnShutdownUI;
        }
    }
}
