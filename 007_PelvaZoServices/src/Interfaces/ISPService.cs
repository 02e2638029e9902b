/*
 * Exposes read-only state, status and start mode, each with a change event that carries no data,
 * so handlers read the matching property to get the new value.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces;

public interface ISPService
{
    event Action SPStartModeChanged;
    event Action SPProtectionStateChanged;
    event Action SPProtectionStatusChanged;

    _SProtState ProtectionState { get; }
    _SProtStatus ProtectionStatus { get; }
    _SpStartMode StartMode { get; }

    void SetStartMode(_SpStartMode startMode);
    void EnableProtection();
    void DisableProtection();
}
