/*
 * Fixed tag values, grouped by comments into exception types and problem types; Win32 equals the
 * same string in SentryFingerprint.
 */
using System;

namespace PelvaZo.Core;

public static class SentryTagValues
{
    // Exception types
    public const string Win32 = "Win32";
    public const string COM = "COM";
    public const string LoadServiceController = "LoadServiceController";

    // Problem types
    public const string ValreTecNotResponding = "ValreTecNotResponding";
}
