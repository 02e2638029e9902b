/*
 * Copies the connected controller's product identity, affiliate, folders, idle flag, delayed-start
 * settings and log level into this class, then relays the controller's events. Most events are
 * passed on unchanged. The shutdown and idle events first update local state or run local
 * handling, then raise the class's own events.
 */
using System;

namespace PelvaZo.Services
{
    public partial class ValreTec
    {
        /// <summary>
        /// Reads the product, affiliate and folder details of the connected service and wires its
        /// events. Runs after every connect, on the new controller.
        /// </summary>
        private void Init()
        {
            ProductVersion = _valreTecController.ProductVersion;
            ProductBuild = _valreTecController.ProductBuild;
            ProductCode = _valreTecController.ProductCode;
            AffiliateId = _valreTecController.AffiliateId;
            AffiliateName = _valreTecController.AffiliateName;
            DataDir = _valreTecController.DataDir;
            InstallDir = _valreTecController.InstallDir;
            // This is a one-time reading taken by calling a method. After that,
            // SystemPowerIdleChanged keeps IsSystemIdle current.
            IsSystemIdle = _valreTecController.IsSystemIdle();

            _delayedStart = _valreTecController.DelayedStart;
            _delayedInterval = _valreTecController.DelayInterval;
            _logLevel = _valreTecController.LogLevel;

            _valreTecController.DelayedStartChanged += OnDelayedStartChanged;
            _valreTecController.DelayIntervalChanged += OnDelayIntervalChanged;
            _valreTecController.LogLevelChanged += OnLogLevelChanged;
            _valreTecController.ServiceStopping += () => ServiceStopping?.Invoke();
            _valreTecController.UIComponentsUpdated += () => UIComponentsUpdated?.Invoke();
            // OnShutdownUiRequested runs before ShutdownUI is raised to subscribers.
            _valreTecController.ShutdownUI += () =>
            {
                OnShutdownUiRequested();
                ShutdownUI?.Invoke();
            };
            // IsSystemIdle is updated before the event fires, so subscribers that read it see the
            // new value.
            _valreTecController.SystemPowerIdleChanged += isIdle =>
            {
                IsSystemIdle = isIdle;
                SystemIdleStateChanged?.Invoke(isIdle);
            };
        }
    }
}
