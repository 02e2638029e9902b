/*
 * Handles a premium trial: both start methods take a start-source string,
 * TrialStartResponseReceived carries a _ReturnCode, and ConsumeTrialJustEnded returns bool.
 */
using Draberia.Protection.Interop;

namespace PelvaZo.Services.Interfaces;

public interface ITrialService
{
    event Action<_ReturnCode> TrialStartResponseReceived;

    void Configure();
    void BackgroundForceStartPremiumTrial(string trialStartSource);
    bool ShowTrialExpirationModal();
    int GetPremiumTrialExpirationDays();
    string GetNotificationTrialExpirationString();
    void ActivatePremiumTrial(string trialStartSource);
    bool ConsumeTrialJustEnded();
}
