/*
 * Counts or removes browser guard detections over a given number of days.
 */
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Interfaces;

public interface IBrowserGuardService
{
    BrowserGuardDetectionCount GetDetectionsCount(int days);
    int RemoveDetectionsCount(int days);
}
