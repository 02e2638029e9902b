/*
 * Declares storage for webcam-using apps keyed by integer id, each with access timestamps and an
 * alert flag. Writes return bool, and an unmatched install location yields null.
 */
using System;
using System.Collections.Generic;
using PelvaZo.Core.Models;

namespace PelvaZo.Core.Repositories;

public interface IWebcamAccessAppsRepository
{
    IReadOnlyList<WebcamAccessApp> GetAllWithLastAccess();

    WebcamAccessApp? GetByInstallLocation(string installLocation);

    bool Add(WebcamAccessApp webcamAccessApp);

    bool AddEvent(int appId, DateTime timestamp);

    bool UpdateAlert(int appId, bool alert);

    IReadOnlyList<DateTime> GetAppAccessTimes(int appId);

    bool Remove(int appId);
}
