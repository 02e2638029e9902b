/*
 * Keeps a managed monthly scheduled scan present for licenses without premium features and absent
 * for premium ones. It caches whether the scan is enabled and raises MonthlyScanChanged each time
 * that status is recomputed. Configure does the first reconciliation, then subscribes to
 * premium-state changes, which call Remove or Create, and to scan removals, which recompute the
 * status. Create and Remove locate the scan through GetMonthlyScanId, and both end by refreshing
 * the status.
 */
using Draberia.Protection.Interop;
using PelvaZo.Services.Interfaces;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services.Services;

/// <summary>
/// Service for the Monthly Scan. Monthly scan is added for free customers and removed for premium customers.
/// </summary>
public class MonthlyScanService : IMonthlyScanService
{
    private readonly IScannerController _scannerController;
    private readonly ILicenseService _licenseService;
    private readonly ILogger<MonthlyScanService> _logger;
    /// <summary>
    /// Null until first read or first recompute; ScanEnabled computes it lazily, and
    /// UpdateScanEnabledStatus overwrites it.
    /// </summary>
    private bool? _scanEnabled;

    public MonthlyScanService(IScannerController scannerController,
        ILicenseService licenseService, ILoggerFactory loggerFactory)
    {
        _scannerController = scannerController;
        _licenseService = licenseService;
        _logger = loggerFactory.CreateLogger<MonthlyScanService>();
    }

    public bool ScanEnabled => _scanEnabled ??= GetScanEnabledStatus();

    public event Action? MonthlyScanChanged;

    public void Configure()
    {
        if (_licenseService.HasPremiumFeatures)
        {
            Remove();
        }
        else
        {
            // Launch Agent migrates the monthly scan for premium to free customers 
            // but it leaves the enabled flag as true. Look for unmanaged monthly scan
            // and, if found, delete it and then add a new managed monthly scan
            foreach (var scan in _scannerController.GetScheduledScanIDs())
            {
                // A failure while reading or removing one scan is logged, and the loop moves on to
                // the next id.
                try
                {
                    var scheduleParams = _scannerController.GetScheduledScan(scan);
                    // Only the first default service scan with monthly frequency is replaced;
                    // break stops after that single replacement.
                    if (scheduleParams.IsDefaultServiceScan && scheduleParams.Frequency == _ScheduleFrequency.SF_MONTHLY)
                    {
                        _scannerController.RemoveScheduledScan(scan);
                        Create();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogWarning(ex, "Failed to remove unmanaged monthly scan");
                }

            }
        }

        // These handlers are attached again on every call to Configure.
        _licenseService.LicenseStatePremiumChanged += (_) =>
        {
            if (_licenseService.HasPremiumFeatures)
            {
                Remove();
            }
            else
            {
                Create();
            }
        };

        // Any removed scan, not only the monthly one, triggers a recompute and the event.
        _scannerController.ScheduledScanRemoved += (_) =>
        {
            UpdateScanEnabledStatus();
        };
        _logger.LogInformation("MonthlyScanService configured.");
    }

    public void Create()
    {
        // An empty id also results when the lookup threw, so a lookup failure leads to an add
        // attempt.
        if (string.IsNullOrEmpty(GetMonthlyScanId()))
        {
            try
            {
                _scannerController.AddMonthlyScheduledScan();
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to create monthly scan");
            }
        }

        // Runs even when the add was skipped or failed, so listeners are notified either way.
        UpdateScanEnabledStatus();
    }

    public void Remove()
    {
        var id = GetMonthlyScanId();
        // With no monthly scan found, nothing is removed, but the status refresh below still runs.
        if (!string.IsNullOrEmpty(id))
        {
            try
            {
                _scannerController.RemoveScheduledScan(id);
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Failed to remove monthly scan with id {id}", id);
            }
        }

        UpdateScanEnabledStatus();
    }

    private bool GetScanEnabledStatus()
    {
        // Premium licenses report disabled even while a monthly scan still exists.
        if (_licenseService.HasPremiumFeatures)
        {
            return false;
        }

        var monthlyScanId = GetMonthlyScanId();
        return !string.IsNullOrEmpty(monthlyScanId);
    }

    private void UpdateScanEnabledStatus()
    {
        _scanEnabled = GetScanEnabledStatus();
        MonthlyScanChanged?.Invoke();
    }

    private string GetMonthlyScanId()
    {
        var ids = _scannerController.GetScheduledScanIDs();
        // A null or empty id list gives an empty string, which callers read as no monthly scan.
        if (ids == null || ids.Length == 0)
            return string.Empty;

        var monthlyscanId = string.Empty;

        try
        {
            // Returns the first id whose parameters report a monthly scan.
            foreach (var id in ids)
            {
                var scheduleParams = _scannerController.GetScheduledScanParams(id);
                if (scheduleParams.IsMonthlyScan)
                {
                    monthlyscanId = id;
                    break;
                }
            }
        }
        catch (Exception ex)
        {
            // An exception on any id discards the search and returns empty, even if earlier ids
            // were already checked.
            _logger.LogWarning(ex, "Failed to retrieve monthly scan id");
            monthlyscanId = string.Empty;
        }

        return monthlyscanId;
    }
}
