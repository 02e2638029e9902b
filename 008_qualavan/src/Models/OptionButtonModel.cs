/*
 * Immutable button data: caption text and a navigation target string, both fixed at construction.
 */
namespace qualavan.Models;

public class OptionButtonModel(string caption, string navigationTarget)
{
    public string Caption          { get; } = caption;
    public string NavigationTarget { get; } = navigationTarget;
}
