/*
 * Stores a window's maximized state, position, size and a device name as plain settable
 * properties.
 */
namespace PelvaZo.Core.Models;
public class WindowLayout
{
    public bool Maximized { get; set; }

    public double Top { get; set; }

    public double Left { get; set; }

    public double Width { get; set; }

    public double Height { get; set; }

    public string DeviceName { get; set; }
}
