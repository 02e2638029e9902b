/*
 * Saves an allow list to a JSON file and rebuilds exclusions from such a file across five
 * protection components: real-time, browser exploit, application exploit, application removal
 * window and scanner. A restore loads the items, wipes every component's exclusions through
 * ClearAllowList, then replays each item into the components named by its ControllerTypes keys.
 * Each component has a helper that maps the shared exclusion type onto that component's own
 * exclusion kind. A helper returns false for kinds its component does not take, and an item counts
 * once if any helper accepted it.
 */
namespace PelvaZo.Services;

using System.IO;
using System.Runtime.InteropServices;

using Core.Enums;
using Core.Interfaces;

using Interfaces;

using Draberia.Protection.Interop;

using PelvaZo.Interfaces;

using Microsoft.Extensions.Logging;

using Models;
using PelvaZo.Models;

public class AllowListService(
    ILoggerFactory loggerFactory,
    IJsonFileService jsonFileService,
    IRTPService rtpService,
    IMWACService mwacService,
    IAEService aeService,
    IARWService arwService,
    IScannerController scannerController,
    IOSFacilities osFacilities) : IAllowListService
{
    private readonly ILogger<AllowListService> _logger = loggerFactory.CreateLogger<AllowListService>();
    private readonly IJsonFileService _jsonFileService = jsonFileService;
    private readonly IRTPService _rtpService = rtpService;
    private readonly IMWACService _mwacService = mwacService;
    private readonly IAEService _aeService = aeService;
    private readonly IARWService _arwService = arwService;
    private readonly IScannerController _scannerController = scannerController;
    private readonly IOSFacilities _osFacilities = osFacilities;
    /// <summary>
    /// Number of items accepted by at least one component during the current restore; set to zero
    /// at the start of each RestoreAllowList run and copied into its result.
    /// </summary>
    private int _restoredItemsCount;

    /// <summary>
    /// Writes data through the JSON file service; on success the result carries the size of the
    /// written file as read back from disk, on failure only the service's error message.
    /// </summary>
    public BackupResult BackupAllowList<T>(string filePath, T data)
    {
        var saveResult = _jsonFileService.SaveToFile(filePath, data);
        return saveResult.Success
            ? new BackupResult()
            {
                Success = saveResult.Success,
                FileSize = _osFacilities.GetFileSize(filePath)
            }
            : new BackupResult()
            {
                Success = saveResult.Success,
                ErrorMessage = saveResult.ErrorMessage
            };
    }

    /// <summary>
    /// Runs the synchronous restore on a thread-pool thread, so the caller is not blocked by the
    /// file read and the component calls.
    /// </summary>
    public async Task<RestoreResult> RestoreAllowListAsync(string filePath) =>
        await Task.Run(() => RestoreAllowList(filePath));

    private RestoreResult RestoreAllowList(string filePath)
    {
        var exclusions = _jsonFileService.LoadFromFile<AllowListItem>(filePath);

        // A failed load or a file with no items returns before anything is cleared, so the current
        // exclusions stay in place; for a list that loaded but is empty, the error message is
        // whatever the load result carries.
        if (!exclusions.Success || !exclusions.Data.Any())
        {
            return new RestoreResult() { Success = false, ItemsCount = 0, ErrorMessage = exclusions.ErrorMessage };
        }

        // Clearing comes before any add, so the restored list replaces the existing exclusions
        // instead of merging with them; if clearing fails, nothing is added.
        if (!ClearAllowList())
        {
            return new RestoreResult() { Success = false, ItemsCount = 0, ErrorMessage = "Failed to clear allow list" };
        }

        _restoredItemsCount = 0;
        foreach (var exclusion in exclusions.Data)
        {
            var added = false;

            // The compound |= does not short-circuit, so every listed component is tried even
            // after one succeeds. For example, a File item listed for RemediationProtection and
            // ExploitProtectionForBrowsers is added to real-time protection (true) and rejected by
            // the browser helper, which takes no File kind (false), yet still counts as one
            // restored item. Keys outside the five handled controller types are skipped.
            foreach (var controllerType in exclusion.ControllerTypes)
            {
                switch (controllerType.Key)
                {
                    case ProtectionControllerType.RemediationProtection:
                        added |= AddRtpExclusion(exclusion.Type, exclusion.Location);
                        break;
                    case ProtectionControllerType.ExploitProtectionForBrowsers:
                        added |= AddMwacExclusion(exclusion.Type, exclusion.Location);
                        break;
                    case ProtectionControllerType.ApplicationExploitProtection:
                        // Application exploit exclusions take the item's Hash as their label
                        // alongside the location.
                        added |= AddAeExclusion(exclusion.Type, exclusion.Location, exclusion.Hash);
                        break;
                    case ProtectionControllerType.ApplicationRemovalWindow:
                        added |= AddArwExclusion(exclusion.Type, exclusion.Location);
                        break;
                    case ProtectionControllerType.Scanner:
                        added |= AddScanExclusion(exclusion.Type, exclusion.Location);
                        break;
                    default:
                        break;
                }
            }

            if (added)
            {
                _restoredItemsCount++;
            }
        }

        // FileSize here is the size of the file that was read during the restore.
        return new RestoreResult()
        {
            Success = true,
            ItemsCount = _restoredItemsCount,
            FileSize = _osFacilities.GetFileSize(filePath)
        };
    }

    /// <summary>
    /// Real-time protection accepts only Directory and File items, mapped to its folder and file
    /// kinds; any other type returns false without a call.
    /// </summary>
    private bool AddRtpExclusion(CommonExclusionType type, string location)
    {
        switch (type)
        {
            case CommonExclusionType.Directory:
                _rtpService.AddExclusion(_RtpExclusionType.RTP_EXCLUSION_FOLDER, location);
                break;
            case CommonExclusionType.File:
                _rtpService.AddExclusion(_RtpExclusionType.RTP_EXCLUSION_FILE, location);
                break;
            default:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Browser exploit protection takes Process, Wildcard and Domain items; a Process item is sent
    /// as the component's file kind.
    /// </summary>
    private bool AddMwacExclusion(CommonExclusionType type, string location)
    {
        switch (type)
        {
            case CommonExclusionType.Process:
                _mwacService.AddExclusion(_MwacExclusionType.MWAC_EXCLUSION_FILE, location);
                break;
            case CommonExclusionType.Wildcard:
                _mwacService.AddExclusion(_MwacExclusionType.MWAC_EXCLUSION_WILDCARDS, location);
                break;
            case CommonExclusionType.Domain:
                _mwacService.AddExclusion(_MwacExclusionType.MWAC_EXCLUSION_DOMAIN, location);
                break;
            default:
                return false;
        }

        return true;
    }

    private bool AddAeExclusion(CommonExclusionType type, string location, string label)
    {
        // Both command types go through the same AddExclusion call, which does not receive the
        // type itself.
        if (type is not CommonExclusionType.ProtectCommand and not CommonExclusionType.PreventInjectionCommand)
        {
            return false;
        }

        _aeService.AddExclusion(label, location);

        return true;
    }

    /// <summary>
    /// Same Directory/File mapping as the real-time helper, aimed at the removal window component's
    /// own kinds.
    /// </summary>
    private bool AddArwExclusion(CommonExclusionType type, string location)
    {
        switch (type)
        {
            case CommonExclusionType.Directory:
                _arwService.AddExclusion(_ArwExclusionType.ARW_EXCLUSION_FOLDER, location);
                break;
            case CommonExclusionType.File:
                _arwService.AddExclusion(_ArwExclusionType.ARW_EXCLUSION_FILE, location);
                break;
            default:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Of the five helpers, only the scanner takes Hash and Extension items, in addition to
    /// Directory and File.
    /// </summary>
    private bool AddScanExclusion(CommonExclusionType type, string location)
    {
        switch (type)
        {
            case CommonExclusionType.Directory:
                _scannerController.AddScanExclusion(_ScanExclusionType.SCAN_EXCLUSION_FOLDER, location);
                break;
            case CommonExclusionType.File:
                _scannerController.AddScanExclusion(_ScanExclusionType.SCAN_EXCLUSION_FILE, location);
                break;
            case CommonExclusionType.Hash:
                _scannerController.AddScanExclusion(_ScanExclusionType.SCAN_EXCLUSION_HASH, location);
                break;
            case CommonExclusionType.Extension:
                _scannerController.AddScanExclusion(_ScanExclusionType.SCAN_EXCLUSION_EXTENSION, location);
                break;
            default:
                return false;
        }

        return true;
    }

    /// <summary>
    /// Clears the components in a fixed order and stops at the first COMException, which it logs
    /// before returning false. Components cleared before the throwing call stay cleared, and other
    /// exception types reach the caller.
    /// </summary>
    private bool ClearAllowList()
    {
        try
        {
            _rtpService.ClearExclusions();
            _mwacService.ClearExclusions();
            _aeService.ClearExclusions();
            _arwService.ClearExclusions();
            _scannerController.ClearScanExclusions();
        }
        catch (COMException ex)
        {
            _logger.LogWarning(ex, "Error clearing exclusion before restoring new allow list.");
            return false;
        }

        return true;
    }
}
