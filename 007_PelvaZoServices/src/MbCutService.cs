/*
 * Wraps exports of the native mbcut.dll through P/Invoke: machine ID lookup, file verification,
 * file shredding, process image path lookup, and three exports reached only by ordinal. All public
 * methods except GenerateSecureString catch any exception and return a fallback (empty string,
 * false, 0, or error code -1). The ordinal 1000 and 1001 wrappers call the export twice, first to
 * learn the output length and then to fill an unmanaged buffer of that size. GenerateSecureString
 * uses a fixed 1024-char buffer and keeps each result in a concurrent dictionary shared by every
 * call on the instance.
 */
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using PelvaZo.Services.Enums.FileShredder;
using PelvaZo.Services.Interfaces;

namespace PelvaZo.Services;

/// <summary>
///     Exposes all MBCut behavior and thin exported functions.
///     Some ordinals don't have names available, so they will always be called by ordinals.
/// </summary>
public class MbCutService : IMbCutService
{
    /// <summary>
    /// Capacity in chars of the machine ID buffer, and also the value GetUniqueMachineId must
    /// return for the result to be accepted.
    /// </summary>
    private const int STRING_BUFFER_SIZE = 80;
    /// <summary>
    /// Holds GenerateSecureString results keyed only by the input list's count, so two lists with
    /// the same count share one cached SecureString.
    /// </summary>
    private readonly ConcurrentDictionary<int, SecureString> _cache = new();

    /// <summary>
    /// CharSet.Auto marshals the StringBuilder as UTF-16 on Windows; uSize is the builder's
    /// capacity in chars.
    /// </summary>
    [DllImport("mbcut.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    private static extern uint GetUniqueMachineId(StringBuilder sbBuffer, uint uSize);

    [DllImport("mbcut.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    [return: MarshalAs(UnmanagedType.U1)]
    private static extern bool MbVerifyFile(string filePath);

    /// <summary>
    /// The managed name differs from the export, so EntryPoint maps it to ShredFile.
    /// </summary>
    [DllImport("mbcut.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "ShredFile")]
    [return: MarshalAs(UnmanagedType.U1)]
    private static extern bool MbShredFile(
        string filePath,
        int shredLevel,
        out uint errorCode);

    /// <summary>
    /// The path is written into a caller-owned byte array; bufferCount is its length in bytes.
    /// </summary>
    [DllImport("mbcut.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "GetProcessImageFilePath")]
    private static extern uint MbGetProcessImageFilePath(
        uint pid,
        [MarshalAs(UnmanagedType.LPArray)] byte[] buffer,
        uint bufferCount);

    /// <summary>
    /// Ordinal 1000 is called twice by CallOrdinal1000: with a zero output pointer to read the
    /// needed length into outputLength, then with an allocated buffer.
    /// </summary>
    [DllImport("mbcut.dll", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "#1000")]
    [return: MarshalAs(UnmanagedType.U1)]
    private static extern bool MbCallOrdinal1000(
        string value,
        uint valueLength,
        IntPtr output,
        ref uint outputLength);

    [DllImport("mbcut.dll", CharSet = CharSet.Unicode, SetLastError = true, CallingConvention = CallingConvention.Cdecl,
        EntryPoint = "#1001")]
    [return: MarshalAs(UnmanagedType.U1)]
    private static extern bool MbCallOrdinal1001(
        string value,
        uint valueLength,
        IntPtr output,
        ref uint outputLength);

    /// <summary>
    /// Fills a caller-supplied char array and updates outputCount through ref with the number of
    /// chars written.
    /// </summary>
    [DllImport("mbcut.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl, EntryPoint = "#1002")]
    [return: MarshalAs(UnmanagedType.U1)]
    private static extern bool CallOrdinal1002(
        uint param1,
        uint param2,
        [MarshalAs(UnmanagedType.LPWStr)] string input,
        uint inputCount,
        [MarshalAs(UnmanagedType.LPArray)] char[] output,
        ref uint outputCount);

    public string GetMachineID()
    {
        var stringBuilder = new StringBuilder(STRING_BUFFER_SIZE);
        try
        {
            // Any return value other than 80 is turned into an exception, which the catch below
            // converts to an empty string.
            if (GetUniqueMachineId(stringBuilder, (uint)stringBuilder.Capacity) !=
                STRING_BUFFER_SIZE)
            {
                throw new ApplicationException("Error occured, the buffer has not been properly allocated.");
            }

            var result = stringBuilder.ToString();
            if (string.IsNullOrEmpty(result))
            {
                throw new Exception("Buffer data is empty, could not read unique machine ID.");
            }

            // Keeps at most the first 40 chars; for example an 80-char result is cut to 40 and
            // then trailing spaces are trimmed.
            if (result.Length > 40)
            {
                result = result.Substring(0, 40);
            }

            return result.TrimEnd();
        }
        catch
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Returns the export's answer, or false if the call throws, for example when the DLL or export
    /// cannot be found.
    /// </summary>
    public bool VerifyFile(string filePath)
    {
        try
        {
            return MbVerifyFile(filePath);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// The shredding mode is passed as its integer value; on a marshalling failure errorCode is -1,
    /// which cannot come from the native uint.
    /// </summary>
    public bool ShredFile(string filePath, Enums.FileShredder.ShreddingMode shreddingMode, out int errorCode)
    {
        try
        {
            var mbErrorCode = 0u;
            var result = MbShredFile(filePath, (int)shreddingMode, out mbErrorCode);
            errorCode = (int)mbErrorCode;
            return result;
        }
        catch
        {
            errorCode = -1;
            return false;
        }
    }

    public uint GetProcessImageFilePath(uint processId, byte[] buffer)
    {
        try
        {
            // A null buffer is passed with length 0 instead of throwing; 0 is also the fallback
            // when the call fails.
            return MbGetProcessImageFilePath(processId, buffer, (uint)(buffer?.Length ?? 0));
        }
        catch
        {
            return 0;
        }
    }

    public string CallOrdinal1000(string value)
    {
        // Null or empty input is returned unchanged without calling the native code.
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        var ptr = nint.Zero;
        try
        {
            uint outputLength = 0;
            var queryResult = MbCallOrdinal1000(value, (uint)value.Length, nint.Zero, ref outputLength);
            // In this sizing call a true result is treated as no output and ends the method with
            // an empty string.
            if (queryResult)
            {
                return string.Empty;
            }

            if (outputLength == 0)
            {
                return string.Empty;
            }

            var requestedLength = outputLength;
            // The length is in chars, so it is doubled for UTF-16 bytes: 10 chars allocate 20
            // bytes.
            ptr = Marshal.AllocHGlobal((int)requestedLength * sizeof(char));
            var fillResult = MbCallOrdinal1000(value, (uint)value.Length, ptr, ref requestedLength);
            // Reads exactly the char count the second call wrote back through requestedLength, so
            // no null terminator is needed.
            return !fillResult ? string.Empty : Marshal.PtrToStringUni(ptr, (int)requestedLength);
        }
        catch
        {
            return string.Empty;
        }
        finally
        {
            // The finally frees the unmanaged buffer on every path after allocation, including a
            // thrown exception.
            if (ptr != nint.Zero)
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }

    public string CallOrdinal1001(string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        var ptr = nint.Zero;
        try
        {
            uint outputLength = 0;
            var queryResult = MbCallOrdinal1001(value, (uint)value.Length, nint.Zero, ref outputLength);
            if (queryResult)
            {
                return string.Empty;
            }

            if (outputLength == 0)
            {
                return string.Empty;
            }

            var requestedLength = outputLength;
            ptr = Marshal.AllocHGlobal((int)requestedLength * sizeof(char));
            var fillResult = MbCallOrdinal1001(value, (uint)value.Length, ptr, ref requestedLength);
            return !fillResult ? string.Empty : Marshal.PtrToStringUni(ptr, (int)requestedLength);
        }
        catch
        {
            return string.Empty;
        }
        finally
        {
            if (ptr != nint.Zero)
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }

    /// <summary>
    /// A cache hit returns the existing instance without comparing input contents; a native failure
    /// returns null and caches nothing.
    /// </summary>
    public SecureString? GenerateSecureString(IReadOnlyList<string> input)
    {
        if (_cache.TryGetValue(input.Count, out var security))
        {
            return security;
        }

        uint output = 1024;
        char[] unmanaged = null;
        try
        {
            // Each entry is normalized and the results are joined with no separator; the list's
            // count is passed as both uint arguments.
            var serialInput = string.Join(string.Empty, input.Select(NormalizeInput));
            unmanaged = new char[output];
            var result = CallOrdinal1002(
                (uint)input.Count,
                (uint)input.Count,
                serialInput,
                (uint)serialInput.Length,
                unmanaged,
                ref output);

            if (!result)
            {
                return null;
            }

            var secureString = new SecureString();
            // Copies only the first output chars, the count the native call wrote back through ref
            // output, not the full 1024.
            for (var i = 0; i < output; i++)
            {
                secureString.AppendChar(unmanaged[i]);
            }

            // this is the semantic equivalent of an Interlocked.CompareExchange but using ints
            var cachedSecureString = _cache.GetOrAdd(input.Count, _ => secureString);
            // If another thread stored a value for this count first, the freshly built instance is
            // disposed and the stored one is returned.
            if (cachedSecureString != secureString)
            {
                secureString.Dispose();
            }

            return cachedSecureString;
        }
        finally
        {
            // Clears the char buffer on every exit, including the null and cached paths; if the
            // array was never created its span is empty.
            CryptographicOperations.ZeroMemory(MemoryMarshal.AsBytes(unmanaged.AsSpan()));
        }
    }

    private string NormalizeInput(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return string.Empty;
        }

        // Splits on the listed punctuation and spaces, drops blank pieces, and joins them
        // capitalized; for example "hello world-foo" becomes "HelloWorldFoo".
        return string.Join(string.Empty,
            input
                .Split(new[] { ' ', '?', '.', ',', '!', '#', '@', '^', '%', '-' },
                    StringSplitOptions.RemoveEmptyEntries)
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(x => char.ToUpper(x[0]) + x[1..].ToLower())
        );
    }
}
