/*
 * Limits the current process's maximum working set to a fixed size when a registry-backed switch
 * is on, and can later restore the limit that was in force before. Disable has an effect only
 * after Enable has actually applied the limit, because the saved value starts at zero.
 */
using System;
using System.Diagnostics;

using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services
{
    public class MemoryService : IMemoryService
    {
        private readonly IRegistryService _registryService;
        private IntPtr _defaultMaxWorkingSet = IntPtr.Zero;
        /// <summary>
        /// 1024 * 1024 * 32 = 33,554,432 bytes, that is, 32 MiB.
        /// </summary>
        private readonly IntPtr _maxMemValueMB = 1024 * 1024 * 32;

        public MemoryService(IRegistryService registryService)
        {
            _registryService = registryService;
        }

        public void EnableMaxWorkingSetLimit()
        {
            if (_registryService.GetMaxWorkingSetEnabled())
            {
                // The previous limit is captured before it is overwritten so that
                // DisableMaxWorkingSetLimit can put it back.
                _defaultMaxWorkingSet = Process.GetCurrentProcess().MaxWorkingSet;
                Process.GetCurrentProcess().MaxWorkingSet = _maxMemValueMB;
            }
        }

        public void DisableMaxWorkingSetLimit()
        {
            // Zero means Enable never applied the limit, so there is nothing to restore.
            if (_defaultMaxWorkingSet != IntPtr.Zero)
            {
                Process.GetCurrentProcess().MaxWorkingSet = _defaultMaxWorkingSet;
            }
        }
    }
}
