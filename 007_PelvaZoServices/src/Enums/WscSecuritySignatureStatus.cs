/*
 * Internal enum; OutOfDate is 0, so a default value reads as out of date.
 */
namespace PelvaZo.Services.Enums
{
    enum WscSecuritySignatureStatus
    {
        OutOfDate,
        UpToDate
    }
}
