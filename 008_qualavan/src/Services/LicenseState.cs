/*
 * The three license states the app tells apart: trial, paid and free.
 */
namespace qualavan.Services;

public enum LicenseState
{
    Trial,
    Paid,
    Free
}
