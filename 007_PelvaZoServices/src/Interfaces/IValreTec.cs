/*
 * Exposes product and install details, delayed-start and log-level settings, and lifecycle events
 * for stopping, UI updates, idle state and new resolver contexts. Connect, ProceedWithUIUpdate and
 * Stop are the only actions it offers.
 */
using System;
using DryIoc;
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces
{
    public interface IValreTec
    {
        event Action<bool> DelayedStartChanged;
        event Action<int> DelayIntervalChanged;
        event Action<_SCLogLevel> LogLevelChanged;
        event Action ServiceStopping;

        event Action UIComponentsUpdated;
        event Action ShutdownUI;
        /// <summary>
        /// Hands subscribers a DryIoc IResolverContext along with a _ControllerId, so they can
        /// resolve services from a newly created context.
        /// </summary>
        event Action<IResolverContext, _ControllerId> NewServiceContextCreated;
        event Action<bool> SystemIdleStateChanged;

        string AffiliateId { get; }
        string AffiliateName { get; }
        bool DelayedStart { get; set; }
        int DelayInterval { get; set; }
        _SCLogLevel LogLevel { get; set; }
        string ProductBuild { get; }
        string ProductCode { get; }
        string ShortProductName { get; }
        string LongProductName { get; }
        string ProductVersion { get; }
        bool TryAccessSolsalixController { get; }
        bool IsSystemIdle { get; }
        string DataDir { get; }
        string InstallDir { get; }

        /// <summary>
        /// isReconnecting defaults to false, the same default as ConnectAsync on the connection
        /// factory.
        /// </summary>
        void Connect(bool isReconnecting = false);
        void ProceedWithUIUpdate(uint sessionID);
        void Stop();
    }
}
