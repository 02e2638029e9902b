/*
 * Keeps the self-protection state, status and start mode, using a controller that arrives only
 * when the service context for self-protection is created. Until then the controller is null, so
 * setting the start mode and starting or stopping protection do nothing. Once the controller
 * arrives, its state and status callbacks update the matching properties and raise the matching
 * events, and the start mode is read at once. Subscribers to the three events are removed through
 * the unsubscription service, registered under this class's name.
 */
using DryIoc;
using Draberia.Protection.Interop;
using Microsoft.Extensions.Logging;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Interfaces.Controllers;

namespace PelvaZo.Services;

/// <summary>
/// Self-protection through the protection service's self-protection controller: its state and
/// status as the controller reports them, its start mode, and switching it on and off.
/// </summary>
public class SPService : ISPService
{
    private readonly ILogger _logger;
    /// <summary>
    /// This is null until a self-protection context is resolved, and every member that uses it
    /// checks for null first.
    /// </summary>
    private ISPControllerX? _spController;

    public SPService(IValreTec valreTec, IUnsubscriptionService unsubscriptionService, ILoggerFactory loggerFactory)
    {
        valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
        _logger = loggerFactory.CreateLogger<SPService>();
        unsubscriptionService.RegisterForUnsubscription(nameof(SPService), UnsubscribeViewModels);
    }

    public event Action? SPStartModeChanged;
    public event Action? SPProtectionStateChanged;
    public event Action? SPProtectionStatusChanged;

    /// <summary>
    /// These two properties hold their enum default until the controller's first state or status
    /// callback, because no value is read for them when the controller arrives.
    /// </summary>
    public _SProtState ProtectionState { get; private set; }
    public _SProtStatus ProtectionStatus { get; private set; }
    public _SpStartMode StartMode { get; private set; }

    public void SetStartMode(_SpStartMode startMode)
    {
        if (_spController == null)
        {
            return;
        }

        // The start mode is read back from the controller after it is written, so StartMode shows
        // what the controller holds. The event fires even when the value did not change.
        _spController.StartMode = startMode;
        StartMode = _spController.StartMode;
        SPStartModeChanged?.Invoke();
    }

    /// <summary>
    /// Without a controller the call is dropped, and nothing reports that.
    /// </summary>
    public void EnableProtection() => _spController?.StartProtection();

    public void DisableProtection() => _spController?.StopProtection();

    private void OnNewServiceContextCreated(IResolverContext? resolverContext, _ControllerId controllerId)
    {
        // This event fires for the context of every controller, and only the self-protection one
        // is used.
        if (controllerId != _ControllerId.CID_SelfProtection)
        {
            return;
        }

        if (resolverContext is null)
        {
            _logger.LogWarning("Could not resolve SPController.");
            return;
        }

        // The handlers are attached before the start mode is read. The start mode event is then
        // raised so that listeners pick up the first value.
        _spController = resolverContext.Resolve<ISPControllerX>();
        _spController.StateChangedCallback2 += OnStateChanged;
        _spController.StatusChangedCallback += OnStatusChanged;
        StartMode = _spController.StartMode;
        SPStartModeChanged?.Invoke();
        _logger.LogInformation("SPService initialized.");
    }

    private void OnStateChanged(_SProtState protState)
    {
        ProtectionState = protState;
        SPProtectionStateChanged?.Invoke();
    }

    private void OnStatusChanged(_SProtStatus protStatus)
    {
        ProtectionStatus = protStatus;
        SPProtectionStatusChanged?.Invoke();
    }

    private void UnsubscribeViewModels()
    {
        // Each helper call receives the event's current delegates and a lambda that removes one of
        // them from that event.
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action>(SPStartModeChanged, del => SPStartModeChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action>(SPProtectionStateChanged, del => SPProtectionStateChanged -= del);
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels<Action>(SPProtectionStatusChanged, del => SPProtectionStatusChanged -= del);
    }
}
