/*
 * Chrome and Edge are aliases equal to GoogleChrome and MicrosoftEdge.
 */
namespace PelvaZo.Core;

public enum DefaultBrowser
{
    Unknown,
    GoogleChrome,
    MicrosoftEdge,
    Firefox,
    Brave,
    Other,
    Chrome = GoogleChrome,
    Edge = MicrosoftEdge
}
