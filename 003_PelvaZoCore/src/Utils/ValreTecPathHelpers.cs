using System;
using Microsoft.Win32;

namespace PelvaZo.Core.Utils;

public static class ValreTecPathHelpers
{
    private const string ServiceKey = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\ValreTec";

    /// <summary>
    /// The executable of the ValreTec service as registered (its ImagePath without quotes or
    /// arguments); empty when it can't be read.
    /// </summary>
    public static string GetValreTecPath()
    {
        try
        {
            var imagePath = (Registry.GetValue(ServiceKey, "ImagePath", null) as string)?.Trim() ?? string.Empty;
            if (imagePath.StartsWith('"'))
            {
                var end = imagePath.IndexOf('"', 1);
                return end > 0 ? imagePath[1..end] : imagePath.Trim('"');
            }

            var exe = imagePath.IndexOf(".exe", StringComparison.OrdinalIgnoreCase);
            return exe >= 0 ? imagePath[..(exe + 4)] : imagePath;
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
}
