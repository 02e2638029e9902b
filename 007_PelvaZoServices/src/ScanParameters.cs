/*
 * Wraps an optional native scan-parameter object and exposes its scan settings, falling back to
 * the scan controller's own values when no native object exists. Each setting goes one of three
 * ways: to the native object when present, else to the controller; only to the native object,
 * reading false and ignoring writes without it; or always to the controller. The deep-scan flag,
 * the monthly flag and the schedule name are stored in the native object's three-part client
 * metadata, whose third part holds a GUID tag. Metadata calls that throw are swallowed, so reads
 * fall back to false or an empty string.
 */
using System;

using PelvaZo.Services.Interfaces.Controllers;

using Draberia.Protection.Interop;

using System.Collections.Generic;

namespace PelvaZo.Services;

public class ScanParameters
{
    /// <summary>
    /// Fixed tag written into the third metadata part to mark a deep scan; IsDeepScan compares
    /// against it.
    /// </summary>
    public static readonly Guid DeepScanId = Guid.Parse("9bf934bd-bba6-452a-961b-45cd8fc6e852");
    /// <summary>
    /// Fixed tag written into the same third metadata part to mark a monthly scan.
    /// </summary>
    private static readonly Guid s_monthlyScanId = Guid.Parse("ef5dd4de-8590-40bc-b4c9-2b5939ef1909");

    /// <summary>
    /// Last monthly state read or written by IsMonthlyScan; it stays null until either accessor has
    /// run, so the first set is never skipped as unchanged.
    /// </summary>
    private bool? _isMonthlyScan;
    private readonly IScanControllerX _scanController;
    /// <summary>
    /// Null when built with the controller-only constructor; every null check below depends on
    /// this.
    /// </summary>
    private readonly Draberia.Protection.Interop.ScanParameters _parameters;

    public ScanParameters(IScanControllerX scanController, Draberia.Protection.Interop._ScanType scanType)
    {
        _scanController = scanController;
        // The controller builds a fresh native object for the requested scan type, so this
        // instance owns settings separate from the controller's.
        _parameters = _scanController.CreateScanParameters(scanType);
    }

    /// <summary>
    /// With no native object, settings with a fallback read and write the controller's values, and
    /// native-only settings read false and ignore writes.
    /// </summary>
    public ScanParameters(IScanControllerX scanController)
    {
        _scanController = scanController;
    }

    // Used for convert Draberia.Protection.Interop.ScanParameters to this class
    public ScanParameters(IScanControllerX scanController, Draberia.Protection.Interop.ScanParameters parameters)
    {
        _scanController = scanController;
        _parameters = parameters;
    }

    public bool AutoClean
    {
        // Reads the native value when there is one, otherwise the controller's, and the setter
        // routes writes the same way; the next five settings follow this pattern.
        get => _parameters?.AutoClean ?? _scanController.AutoClean;
        set
        {
            if (_parameters is not null)
            {
                _parameters.AutoClean = value;
            }
            else
            {
                _scanController.AutoClean = value;
            }
        }
    }

    public bool AutoRestart
    {
        // No controller fallback: without a native object this reads false and writes are dropped.
        get => _parameters?.AutoRestart ?? false;
        set
        {
            if (_parameters is not null)
            {
                _parameters.AutoRestart = value;
            }
        }
    }

    public virtual bool ScanArchives
    {
        get => _parameters?.ScanArchives ?? _scanController.ScanArchives;
        set
        {
            if (_parameters is not null)
            {
                _parameters.ScanArchives = value;
            }
            else
            {
                _scanController.ScanArchives = value;
            }
        }
    }

    public bool ScanExtra
    {
        get => _parameters?.ScanExtra ?? _scanController.ScanExtra;
        set
        {
            if (_parameters is not null)
            {
                _parameters.ScanExtra = value;
            }
            else
            {
                _scanController.ScanExtra = value;
            }
        }
    }

    public virtual bool ScanRootkit
    {
        get => _parameters?.ScanRootkit ?? _scanController.ScanRootkit;
        set
        {
            if (_parameters is not null)
            {
                _parameters.ScanRootkit = value;
            }
            else
            {
                _scanController.ScanRootkit = value;
            }
        }
    }

    public virtual _PupPumHandling PumHandling
    {
        get => _parameters?.PumHandling ?? _scanController.PumHandling;
        set
        {
            if (_parameters is not null)
            {
                _parameters.PumHandling = value;
            }
            else
            {
                _scanController.PumHandling = value;
            }
        }
    }

    public virtual _PupPumHandling PupHandling
    {
        get => _parameters?.PupHandling ?? _scanController.PupHandling;
        set
        {
            if (_parameters is not null)
            {
                _parameters.PupHandling = value;
            }
            else
            {
                _scanController.PupHandling = value;
            }
        }
    }

    public ulong TotalScannedItems
    {
        // Always goes to the controller, even when a native object exists, as do
        // TotalThreatsDetected and ScanPriority.
        get => _scanController.TotalScannedItems;
        set => _scanController.TotalScannedItems = value;
    }

    public ulong TotalThreatsDetected
    {
        get => _scanController.TotalThreatsDetected;
        set => _scanController.TotalThreatsDetected = value;
    }

    public bool ScanFileSystem
    {
        get => _parameters?.ScanFileSystem ?? false;
        set
        {
            if (_parameters is not null)
            {
                _parameters.ScanFileSystem = value;
            }
        }
    }

    public virtual bool ScanMemory
    {
        get => _parameters?.ScanMemory ?? false;
        set
        {
            if (_parameters is not null)
            {
                _parameters.ScanMemory = value;
            }
        }
    }

    public virtual bool ScanRegistry
    {
        get => _parameters?.ScanRegistry ?? false;
        set
        {
            if (_parameters is not null)
            {
                _parameters.ScanRegistry = value;
            }
        }
    }

    public virtual bool ScanStartup
    {
        get => _parameters?.ScanStartup ?? false;
        set
        {
            if (_parameters is not null)
            {
                _parameters.ScanStartup = value;
            }
        }
    }

    public _ScanPriority ScanPriority
    {
        get => _scanController.ScanPriority;

        set => _scanController.ScanPriority = value;
    }

    /// <summary>
    /// Needs a native object that implements IScanParametersX: a null one throws
    /// NullReferenceException, and any other type throws InvalidCastException.
    /// </summary>
    public virtual _ScanType ScanType => ((IScanParametersX)_parameters).GetTypeV2();

    public bool IsDeepScan
    {
        get
        {
            try
            {
                if (_parameters is IScanParametersV2 parametersv2)
                {
                    // The third metadata part is the scan tag; a null or non-GUID value fails
                    // TryParse, so the result is false rather than an exception.
                    parametersv2.GetClientMetadata(out _, out _, out var scanIdsString);
                    return Guid.TryParse(scanIdsString, out var scanId) && scanId == DeepScanId;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        // Init-only, and assigning false writes nothing, so false leaves any existing metadata as
        // it was.
        init
        {
            try
            {
                if (value)
                {
                    if (_parameters is IScanParametersV2 parametersv2)
                    {
                        // The first two parts are passed as empty strings and only the tag part
                        // carries the deep-scan GUID.
                        parametersv2.AddClientMetadata(string.Empty, string.Empty, DeepScanId.ToString());
                    }
                }
            }
            catch (Exception)
            {
                // We failed to communicate with Truesight but do not want to make it a critical error
            }
        }
    }

    public string ScheduleScanName
    {
        get
        {
            try
            {
                if (_parameters is IScanParametersV2 parametersv2)
                {
                    // The schedule name is the first metadata part; without a V2 object or on
                    // failure the getter returns an empty string.
                    parametersv2.GetClientMetadata(out var scheduleScanName1, out _, out _);
                    return scheduleScanName1;
                }

                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        set
        {
            try
            {
                if (_parameters is IScanParametersV2 parametersv2)
                {
                    // Writes the name into the first part with the other two parts passed empty.
                    parametersv2.AddClientMetadata(value, string.Empty, string.Empty);
                }
            }
            catch (Exception)
            {
                // We failed to communicate the schedule scan name to Truesight but do not want to make it a critical error
            }
        }
    }

    public bool IsMonthlyScan
    {
        get
        {
            try
            {
                if (_parameters is IScanParametersV2 parametersv2)
                {
                    parametersv2.GetClientMetadata(out _, out _, out var monthlyIsOutdated);
                    // Each read refreshes the cache from the metadata, so the setter's unchanged
                    // check compares against the latest observed value.
                    _isMonthlyScan = Guid.TryParse(monthlyIsOutdated, out var outdated) && outdated == s_monthlyScanId;
                }
                else
                {
                    _isMonthlyScan = false;
                }
            }
            catch (Exception)
            {
                _isMonthlyScan = false;
            }

            // Each path above assigns _isMonthlyScan, so this cast never meets null.
            return (bool)_isMonthlyScan;
        }
        internal set
        {
            try
            {
                // Returns early when the value matches the cache. For example, after the getter
                // returns false, setting false writes nothing; without a V2 object the cache also
                // stays as it was.
                if (_isMonthlyScan == value || _parameters is not IScanParametersV2 parametersv2) return;

                if (value)
                {
                    parametersv2.AddClientMetadata(string.Empty, string.Empty, s_monthlyScanId.ToString());
                }
                else
                {
                    // Clearing passes an empty tag, which later fails TryParse in the getter and
                    // reads as false.
                    parametersv2.AddClientMetadata(string.Empty, string.Empty, string.Empty);
                }

                // The cache is updated only after the metadata call succeeds, so a throwing call
                // leaves the old cached state.
                _isMonthlyScan = value;
            }
            catch (Exception)
            {
                // We failed to communicate the schedule scan monthly or not to Truesight but do not want to make it a critical error
            }
        }
    }

    /// <summary>
    /// Custom-path calls go straight to the native object and need one; with the controller-only
    /// constructor they throw NullReferenceException.
    /// </summary>
    public virtual void AddCustomScanPath(string customScanPath)
    {
        _parameters.AddCustomScanPath(customScanPath);
    }

    public virtual void RemoveCustomScanPath(string pathToScan)
    {
        _parameters.RemoveCustomScanPath(pathToScan);
    }

    public virtual void ClearCustomScanPaths()
    {
        _parameters.ClearCustomScanPaths();
    }

    public List<string> GetCustomScanPaths()
    {
        var paths = _parameters.GetCustomScanPaths();
        // A null result becomes a new empty list; otherwise the items are copied into a new
        // List<string> with a collection spread.
        return paths == null ? [] : [.. paths];
    }

    /// <summary>
    /// Returns the wrapped native object itself, which is null for the controller-only constructor.
    /// </summary>
    public Draberia.Protection.Interop.ScanParameters Native()
    {
        return _parameters;
    }
}
