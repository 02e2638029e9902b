/*
 * Sets up, creates and removes a monthly scan, and exposes ScanEnabled with a change event.
 */
using System;
namespace PelvaZo.Services.Interfaces
{
    public interface IMonthlyScanService
    {
        event Action MonthlyScanChanged;
        bool ScanEnabled { get; }

        void Configure();
        void Create();
        void Remove();
    }
}
