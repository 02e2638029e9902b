/*
 * Counts the video capture devices through Media Foundation. On every call it binds four functions
 * from two native libraries, starts Media Foundation and builds a one-entry attribute store that
 * asks for video capture sources. It then enumerates those sources, releases each device object
 * and the array, and returns the count. Every startup that succeeded is paired with a shutdown in
 * finally, including on early returns. Every failure returns 0, so 0 can mean either no cameras or
 * a count that couldn't be taken.
 */
using System.Runtime.InteropServices;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services.WebcamMonitoring
{
    /// <summary>
    /// Counts the video capture devices through Media Foundation, bound at run time; where Media
    /// Foundation can't be loaded (not Windows, or a Windows without it) there are no cameras to count.
    /// </summary>
    public class MediaFoundationService : IMediaFoundationService
    {
        private readonly ILogger _logger;

        public MediaFoundationService(ILoggerFactory loggerFactory)
        {
            _logger = loggerFactory.CreateLogger<MediaFoundationService>();
        }

        public int GetCamerasCount()
        {
            // All four exports must bind. The || chain stops at the first one that is missing.
            if (!TryGetExport(MediaFoundationConstants.PlatDll, MediaFoundationConstants.Startup, out MediaFoundationConstants.MfStartup startup)
                || !TryGetExport(MediaFoundationConstants.PlatDll, MediaFoundationConstants.Shutdown, out MediaFoundationConstants.MfShutdown shutdown)
                || !TryGetExport(MediaFoundationConstants.PlatDll, MediaFoundationConstants.CreateAttributes, out MediaFoundationConstants.MfCreateAttributes createAttributes)
                || !TryGetExport(MediaFoundationConstants.MfDll, MediaFoundationConstants.EnumDeviceSources, out MediaFoundationConstants.MfEnumDeviceSources enumDeviceSources))
            {
                _logger.LogInformation("Media Foundation is not available; no cameras are counted.");
                return 0;
            }

            // A failed startup returns before the try block, so shutdown is never called for a
            // startup that didn't succeed.
            if (startup(MediaFoundationConstants.MfVersion, MediaFoundationConstants.MfStartupNoSocket) != MediaFoundationConstants.S_OK)
            {
                return 0;
            }

            try
            {
                var sourceType = MediaFoundationConstants.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE;
                var videoCapture = MediaFoundationConstants.MF_DEVSOURCE_ATTRIBUTE_SOURCE_TYPE_VIDCAP_GUID;
                // The 1 is the initial size of the attribute store, enough for the single
                // source-type entry.
                if (createAttributes(out var attributes, 1) != MediaFoundationConstants.S_OK
                    || attributes.SetGUID(ref sourceType, ref videoCapture) != MediaFoundationConstants.S_OK
                    || enumDeviceSources(attributes, out nint devices, out uint count) != MediaFoundationConstants.S_OK)
                {
                    return 0;
                }

                // devices points to an array of count COM pointers; entry i sits at byte i times
                // the pointer size, so on 64-bit entry 2 is at byte 16. Only the count is needed,
                // so each object is released.
                for (int i = 0; i < count; i++)
                {
                    Marshal.Release(Marshal.ReadIntPtr(devices, i * nint.Size));
                }

                // The array itself was allocated with CoTaskMem memory and is freed the same way,
                // after its entries are released.
                Marshal.FreeCoTaskMem(devices);
                return (int)count;
            }
            finally
            {
                shutdown();
            }
        }

        /// <summary>Binds an export of a Media Foundation library to its delegate; false where the library or the export is missing.</summary>
        internal static bool TryGetExport<T>(string library, string export, out T function) where T : Delegate
        {
            // An out parameter must be assigned on every path. Callers must not use function when
            // the method returns false.
            function = null;
            // The library is loaded by name through the platform's normal search.
            if (!NativeLibrary.TryLoad(library, out nint handle) || !NativeLibrary.TryGetExport(handle, export, out nint address))
            {
                return false;
            }

            // T must match the native signature of the export, because the function pointer is
            // called through this delegate type.
            function = Marshal.GetDelegateForFunctionPointer<T>(address);
            return true;
        }
    }
}
