namespace PelvaZo.Interfaces;

/// <summary>
/// Service interface for handling deep scan prompt logic after detection scans
/// </summary>
public interface IDeepScanPromptService
{
    /// <summary>
    /// Shows the deep scan prompt if criteria are met
    /// </summary>
    /// <param name="detectionsCount">Number of detections found in the scan</param>
    /// <returns>True if prompt was shown, false otherwise</returns>
    bool ShowDeepScanPromptIfNecessary(int detectionsCount);

    /// <summary>
    /// Shows the Omniscan deep scan prompt if criteria are met
    /// </summary>
    /// <returns>True if prompt was shown, false otherwise</returns>
    bool ShowOmniscanDeepScanPromptIfNecessary();

    /// <summary>
    /// Persists the detection count for Omniscan
    /// </summary>
    /// <param name="detectionsCount">Number of detections found in the scan</param>
    void PersistOmniscanDetectionsCount(int detectionsCount);
}
