/*
 * Lists installed antivirus programs and tracks whether any of them is enabled, smoothing the
 * readings over a window of samples. Programs come from the WSC security provider on Windows 8 or
 * newer and from GetInstalledAntiVirusProgramsFromSdk otherwise. Starting monitoring runs one
 * check at once and then one on each tick of an auto-reset timer. Each check pushes its reading
 * onto a shared newest-first list under a lock. Once sampleSize readings exist,
 * IsAntiVirusProtectionEnabled is set to their common value, or to null when they disagree, and
 * AntiVirusProtectionStateChanged is raised.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services.Services
{
    public partial class AntiVirusInformationProvider : IAntiVirusInformationProvider
    {
        private readonly IOSFacilities _osFacilities;
        private readonly ITimerService _timerService;
        private readonly IPoliciesService _policiesService;
        private readonly IWscSecurityProvider _wscSecurityProvider;
        private readonly ILogger<AntiVirusInformationProvider> _logger;

        /// <summary>
        /// Handle of the running timer; disposed when monitoring is restarted or stopped.
        /// </summary>
        private IDisposable _antiVirusProtectionMonitor;
        /// <summary>
        /// Newest-first history of readings, trimmed to sampleSize after each full check; the list
        /// itself is also the lock object.
        /// </summary>
        private readonly List<bool> _antiVirusProtectionStates = new List<bool>();

        public AntiVirusInformationProvider(
            ILoggerFactory loggerFactory,
            IOSFacilities osFacilities,
            ITimerService timerService,
            IPoliciesService policiesService,
            IWscSecurityProvider wscSecurityProvider)
        {
            _logger = loggerFactory.CreateLogger<AntiVirusInformationProvider>();
            _osFacilities = osFacilities;
            _timerService = timerService;
            _policiesService = policiesService;
            _wscSecurityProvider = wscSecurityProvider;
        }

        public void StartAntiVirusProtectionMonitoring(TimeSpan checkInterval, int sampleSize)
        {
            if (checkInterval.TotalMilliseconds <= 0)
                throw new ArgumentException("checkInterval should be greater than 0");

            if (sampleSize <= 0)
                throw new ArgumentException("sampleSize should be greater than 0");

            // Disposing any previous timer keeps a restart from leaving two timers checking in
            // parallel.
            _antiVirusProtectionMonitor?.Dispose();

            // The first reading is taken at once instead of waiting a full interval.
            CheckAntiVirusProtectionState(sampleSize);

            _antiVirusProtectionMonitor = _timerService.CreateAutoResetTimer(checkInterval, () => CheckAntiVirusProtectionState(sampleSize));
        }

        public void StopAntiVirusProtectionMonitoring()
        {
            _antiVirusProtectionMonitor?.Dispose();
            // Resets the state without raising the event and without clearing the history, so a
            // later start counts the old readings toward its sample.
            IsAntiVirusProtectionEnabled = null;
        }

        public IEnumerable<AntiVirusProgram> GetInstalledAntiVirusPrograms()
        {
            if(_osFacilities.IsWindows8OrNewer())
            {
                return _wscSecurityProvider.GetInstalledAntiVirusPrograms();
            }
            else
            {
                return GetInstalledAntiVirusProgramsFromSdk();
            }
        }

        public bool? IsAntiVirusProtectionEnabled { get; private set; }

        public event Action<bool?> AntiVirusProtectionStateChanged;

        private void CheckAntiVirusProtectionState(int sampleSize)
        {
            // Protection counts as enabled if any program reports Enabled; an empty list gives
            // false.
            var isAntiVirusProtectionEnabled = GetInstalledAntiVirusPrograms().Any(x => x.Enabled);
            _logger.LogDebug($"System AV protection enabled [{isAntiVirusProtectionEnabled}]");

            // Trim the list to remove extra old data and help avoid oscillations
            lock (_antiVirusProtectionStates)
            {
                _antiVirusProtectionStates.Insert(0, isAntiVirusProtectionEnabled);
                // Until sampleSize readings exist, the published state and event are left
                // untouched.
                if (_antiVirusProtectionStates.Count < sampleSize)
                {
                    return;
                }

                var sampleStateChange = _antiVirusProtectionStates.GetRange(0, sampleSize);

                // With sampleSize 3 and newest-first readings [true, false, true], the samples
                // disagree, so the state becomes null and the event fires with null on every such
                // check, even if it was already null. A later [true, true, true] after null sets
                // true and fires once.
                if (!sampleStateChange.All(x => x == isAntiVirusProtectionEnabled))
                {
                    IsAntiVirusProtectionEnabled = null;
                    AntiVirusProtectionStateChanged?.Invoke(null);
                }
                else if (isAntiVirusProtectionEnabled != IsAntiVirusProtectionEnabled)
                {
                    IsAntiVirusProtectionEnabled = isAntiVirusProtectionEnabled;
                    AntiVirusProtectionStateChanged?.Invoke(isAntiVirusProtectionEnabled);
                }

                // Removing from the end keeps the sampleSize newest readings without shifting the
                // indexes still to be visited.
                for (int i = _antiVirusProtectionStates.Count - 1; i >= sampleSize; i--)
                {
                    _antiVirusProtectionStates.RemoveAt(i);
                }
            }
        }
    }
}
