/*
 * Interface over the scanner: settings as get/set properties with matching change events, scan
 * exclusions and scheduled scans managed through string IDs, and last and next scan times. Callers
 * read the IDs, then fetch, update or remove an entry by its ID. They follow changes through the
 * events instead of polling.
 */
using System;
using System.Collections.Generic;
using Draberia.Protection.Interop;
using PelvaZo.Services.Dto;

namespace PelvaZo.Services
{
    /// <summary>
    /// Abstraction over the scanner to expose the core interop logic and events
    /// and hide the more complex aspects of scanning
    /// </summary>
    public interface IScannerController
    {
        #region Events

        event Action<bool> AutoCleanChanged;
        event Action<bool> ScanArchivesChanged;
        event Action<bool> ScanExtraChanged;
        event Action<bool> ScanRootkitChanged;
        event Action<_PupPumHandling> PUMHandlingChanged;
        event Action<_PupPumHandling> PUPHandlingChanged;
        event Action<bool> EnableShurikenOptionChanged;
        event Action<_ScanPriority> ScanPriorityChanged;

        /// <summary>
        /// Added, removed and updated pass the exclusion's details, but ScanExclusionsCleared
        /// passes nothing, so a handler must drop its whole copy of the list.
        /// </summary>
        event Action<ScanExclusionDetails> ScanExclusionAdded;
        event Action<ScanExclusionDetails> ScanExclusionRemoved;
        event Action<ScanExclusionDetails> ScanExclusionUpdated;
        event Action             ScanExclusionsCleared;
        /// <summary>
        /// Scheduled-scan events pass only the ID; handlers call GetScheduledScan and
        /// GetScheduledScanParams with it to get the details.
        /// </summary>
        event Action<string>     ScheduledScanAdded;
        event Action<string>     ScheduledScanRemoved;
        event Action<string>     ScheduledScanUpdated;
        event Action<scanner>    NewActiveScanner;

        #endregion Events

        #region Properties

        ulong TotalScannedItems { get; }
        ulong TotalThreatsDetected { get; }

        bool ScanRootkit { get; set; }
        bool ScanArchives { get; set; }
        bool EnableShuriken { get; set; }
        _ScanPriority ScanPriority { get; set; }
        _PupPumHandling PupHandling { get; set; }
        _PupPumHandling PumHandling { get; set; }
        ScanParameters ScanParameters { get; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Local and UTC forms of the last scan time; both are nullable, so callers must handle a
        /// missing value.
        /// </summary>
        DateTime? GetLastScanTime();
        DateTime? GetLastScanTimeUtc();
        /// <summary>
        /// onReboot comes back through the out parameter alongside the returned time.
        /// </summary>
        DateTime? GetNextScheduledScanTime(out bool onReboot);

        // Scan exclusion methods
        List<ScanExclusionDetails> GetExclusionList();
        string[] GetExclusionIDs();
        void     GetScanExclusion(string ID, out _ScanExclusionType exclusiontype, out string path);
        /// <summary>
        /// Returns nothing, so callers learn about the new exclusion from ScanExclusionAdded or by
        /// reading GetExclusionIDs again.
        /// </summary>
        void     AddScanExclusion(_ScanExclusionType exclusiontype, string path);
        void     RemoveScanExclusion(string ID);
        void     ClearScanExclusions();

        // Scheduled Scans
        string[] GetScheduledScanIDs();
        ScanSchedule GetScheduledScan(string Id);
        ScanParameters GetScheduledScanParams(string Id);
        string AddScheduledScan(ScanSchedule scanSchedule, ScanParameters scanParameters);
        void   RemoveScheduledScan(string Id);
        void   UpdateScheduledScan(string Id, ScanSchedule scanSchedule, ScanParameters scanParameters);
        bool IsRebootNeededForInit();

        ScanParameters CreateScanParameters(_ScanType scanType);
        string AddMonthlyScheduledScan();

        #endregion Methods
    }
}
