namespace PelvaZo.Core.Extensions;

using System;
using System.Runtime.InteropServices;
using System.Security;

public static class SecureStringExtensions
{
    /// <summary>
    /// Converts a <see cref="SecureString"/> into .Net <see cref="string"/>.
    /// This methods should only be used when interacting with API that doesn't support Secure Strings.
    /// For example, some INI files or Win32 Registry.
    /// The value will remain encrypted in any API calls using a <see cref="SecureString"/> parameter.
    /// </summary>
    /// <param name="secureString">The <see cref="SecureString"/> to convert.</param>
    public static string ToUnsecureString(this SecureString secureString)
    {
        IntPtr ptr = IntPtr.Zero;

        // Null or empty input returns an empty string instead of calling into the marshaller.
        if (secureString is not { Length: > 0 })
        {
            return string.Empty;
        }

        try
        {
            // The plain text is copied to unmanaged memory; ZeroFreeBSTR wipes it before freeing.
            ptr = Marshal.SecureStringToBSTR(secureString);

            return Marshal.PtrToStringBSTR(ptr);
        }
        finally
        {
            if (ptr != IntPtr.Zero)
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
        }
    }

    /// <summary>
    /// Converts <see langword="this"/> string into <see cref="SecureString"/>.
    /// </summary>
    /// <param name="plainString">The <see cref="string"/> to convert.</param>
    public static SecureString ToSecureString(this string plainString)
    {
        // Returns an empty, writable SecureString for null or empty input; the caller owns and
        // disposes it.
        var secureString = new SecureString();

        if (string.IsNullOrEmpty(plainString))
        {
            return secureString;
        }

        foreach (var c in plainString)
        {
            secureString.AppendChar(c);
        }

        return secureString;
    }
}
