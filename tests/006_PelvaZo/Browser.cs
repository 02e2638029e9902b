namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The desktop's opener as the tests see it: OSFacilities.OpenUrl starts xdg-open, here one of the test's own, first on
/// the PATH only while the action runs (one action at a time, as the PATH is the process's), that writes down the
/// address it is given.
/// </summary>
internal static class Browser
{
    private static readonly object s_path = new();

    /// <summary>The address the action opened.</summary>
    public static Uri Opened(Action open)
    {
        var bin = Directory.CreateTempSubdirectory();
        string opened = Path.Combine(bin.FullName, "opened");
        File.WriteAllText(Path.Combine(bin.FullName, "xdg-open"), $"#!/bin/sh\nprintf '%s' \"$1\" > '{opened}.tmp' && mv '{opened}.tmp' '{opened}'\n");
        File.SetUnixFileMode(Path.Combine(bin.FullName, "xdg-open"), UnixFileMode.UserRead | UnixFileMode.UserExecute);
        try
        {
            lock (s_path)
            {
                string path = Environment.GetEnvironmentVariable("PATH");
                Environment.SetEnvironmentVariable("PATH", $"{bin.FullName}:{path}");
                try
                {
                    open();
                }
                finally
                {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
            }

            for (var deadline = DateTime.UtcNow.AddSeconds(10); !File.Exists(opened) && DateTime.UtcNow < deadline;)
            {
                Thread.Sleep(20);
            }

            return new Uri(File.ReadAllText(opened));
        }
        finally
        {
            bin.Delete(true);
        }
    }
}
