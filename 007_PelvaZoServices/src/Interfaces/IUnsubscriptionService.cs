/*
 * Collects unsubscribe actions under a service name and runs them all in one call.
 */
namespace PelvaZo.Services.Interfaces;

public interface IUnsubscriptionService
{
    void RegisterForUnsubscription(string serviceName, Action action);
    void ExecuteAllServiceUnsubscriptions();
}
