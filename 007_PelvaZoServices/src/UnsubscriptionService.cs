/*
 * Collects named cleanup actions and runs all of them on request, and the first action registered
 * under a given name is the one kept.
 */
using PelvaZo.Services.Interfaces;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace PelvaZo.Services
{
    public class UnsubscriptionService : IUnsubscriptionService
    {
        private readonly ConcurrentDictionary<string, Action> _serviceDictionary = new ConcurrentDictionary<string, Action>();

        public UnsubscriptionService() { }

        public void RegisterForUnsubscription(string serviceName, Action action)
        {
            // TryAdd leaves an existing entry in place, so a second registration under the same
            // name is silently dropped.
            _serviceDictionary.TryAdd(serviceName, action);
        }

        public void ExecuteAllServiceUnsubscriptions()
        {
            foreach(var action in _serviceDictionary.Values)
                action();
        }
    }
}
