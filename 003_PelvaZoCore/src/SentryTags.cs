/*
 * Sentry tag keys; the dotted keys group related tags under a shared prefix such as
 * LoadServiceController.
 */
namespace PelvaZo.Core;

public static class SentryTags
{
    public const string ProblemType = "ProblemType";
    public const string ExceptionType = "ExceptionType";
    public const string Win32Code = "Win32.ErrorCode";
    public const string COMResult = "COM.HRESULT";
    public const string LoadServiceControllerValue = "LoadServiceController.Value";
    public const string LoadServiceControllerImplLoaded = "LoadServiceController.ImplLoaded";
}
