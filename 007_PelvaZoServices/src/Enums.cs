/*
 * AeOptionFamily values are distinct powers of two. BGDataMaskValue flags use bits 6 to 9 and
 * combine with bitwise OR.
 */
using System;

namespace PelvaZo.Services;

public enum AeOptionFamily
{
    Browsers = 1,
    Chrome = 512,
    PdfReader = 8,
    MSOffice = 2,
    MediaPlayers = 4,
    Other = 256,
}

[Flags] public enum BGDataMaskValue
{
    AdTrackerCount = 1 << 6,
    ScamDetails = 1 << 7,
    MalwareDetails = 1 << 8,
    UserBlockDetails = 1 << 9,
}
