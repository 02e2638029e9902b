/*
 * Checks how COM types are registered in the registry and on disk, and writes each problem it
 * finds as a warning to a logger. LogComClassState walks a ComImport class's CLSID key: its AppID
 * and hosting service, ProgID, server paths and type library. It loads that type library and
 * confirms it lists the class. LogComInterfaceState runs the same kind of check on an interface's
 * Interface key, proxy stub and type library. A local-server executable path is passed to
 * LogComServicePathState, which checks the file exists and can be opened for read and execute.
 * Errors raised inside each public method's checks are caught and logged rather than thrown.
 */
namespace PelvaZo.Core.Extensions;

using PelvaZo.Core.Utils;
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.ServiceProcess;

public static class ComTypeExtensions
{
    /// <summary>
    /// Works only on classes marked ComImport and returns silently for anything else or a null
    /// logger. A missing CLSID key is the only finding that ends the check early; every other
    /// problem logs and the next check still runs, so one call can emit several warnings.
    /// </summary>
    public static void LogComClassState(this Type comClass, ILogger logger)
    {
        // Only classes are supported
        if (!comClass.IsClass || comClass.GetCustomAttribute<ComImportAttribute>() == null || logger == null)
        {
            return;
        }

        try
        {
            // Open CLSID registry key
            var classId = comClass.GUID;
            // The tripled braces in the interpolated string emit literal braces around the
            // hyphenated GUID, matching how CLSID subkeys are named.
            using var rootKey = Registry.ClassesRoot.OpenSubKey($@"CLSID\{{{classId}}}");
            if (rootKey == null)
            {
                logger.Warning("Com Class " + comClass.FullName + " is absent in registry.");
                return;
            }

            // There 2 cases:
            //
            // 1) Class is instantiated in the dedicated process
            // , it's a local server (has LocalServer32 subkey with path to exe or LocalService subkey with a service host group name)
            //
            // Checks:
            // - AppID Registered (via AppID reference resolving)
            // - LocalService Registered (Only if launched as Windows service)
            // - ServerExecutable Registered (If not a Windows service or has fixed exe path for Windows service)
            // - ServerExecutable exists
            //
            // 2) Class is instantiated in the current process and CLR loads it
            // , it is an inproc server (has InprocServer32 subkey with path to dll)
            //
            // Checks:
            // - InprocServer32 Registered
            //

            var appId = rootKey.GetValue("AppID")?.ToString();
            // The AppID value is used exactly as stored to open AppID\<value>. The hosting service
            // is checked only when that key exists and has a LocalService value.
            if (appId != null)
            {
                using var appIdKey = Registry.ClassesRoot.OpenSubKey(@$"AppID\{appId}");
                if (appIdKey == null)
                {
                    logger.Warning($"Com Class {comClass.FullName} has AppID {appId} that is absent in registry.");
                }
                else
                {
                    var serviceName = appIdKey.GetValue("LocalService")?.ToString();
                    // HasWindowsService compares against installed service names without regard to
                    // case.
                    if (serviceName != null && !HasWindowsService(serviceName))
                    {
                        logger.Warning($"Com Class {comClass.FullName} is hosted by Windows Service {serviceName} that is not registered.");
                    }
                }
            }

            // A missing ProgID only warns; the server and TypeLib checks still run.
            using var progIdKey = rootKey.OpenSubKey("ProgID");
            if (progIdKey == null)
            {
                logger.Warning($"Com Class {comClass.FullName} does not have registered ProgID.");
            }

            using var dllKey = rootKey.OpenSubKey("InprocServer32");
            using var exeKey = rootKey.OpenSubKey("LocalServer32");
            // When both server keys exist, LocalServer32 wins and InprocServer32 is not looked at.
            // When only InprocServer32 exists, the only check is that its default value is
            // non-empty; the dll file itself is not checked.
            if (dllKey == null && exeKey == null)
            {
                logger.Warning($"Com Class {comClass.FullName} does not have registered LocalServer32 and InprocServer32.");
            }
            else if (exeKey != null)
            {
                // Passing null to GetValue reads the key's unnamed default value, so a
                // ServerExecutable value is preferred and the default value is the fallback.
                var exePath = exeKey.GetValue("ServerExecutable")?.ToString() ?? exeKey.GetValue(null)?.ToString();
                if (string.IsNullOrEmpty(exePath))
                {
                    logger.Warning($"Com Class {comClass.FullName} does not have executable path in LocalServer32.");
                }
                else
                {
                    // The whole string is treated as one file path after environment variables are
                    // expanded.
                    exePath.LogComServicePathState(logger);
                }
            }
            else if (string.IsNullOrEmpty(dllKey.GetValue(null)?.ToString()))
            {
                logger.Warning($"Com Class {comClass.FullName} does not have dll path in InprocServer32.");
            }

            using var typeLibRootKey = rootKey.OpenSubKey("TypeLib");
            if (typeLibRootKey == null)
            {
                logger.Warning($"Com Class {comClass.FullName} does not have registered TypeLib.");
            }
            else
            {
                // Guid.TryParse accepts the GUID with or without surrounding braces.
                var typeLibIdString = typeLibRootKey.GetValue(null)?.ToString();
                if (typeLibIdString == null)
                {
                    logger.Warning($"Com Class {comClass.FullName} has unknown TypeLib ID.");
                }
                else if (!Guid.TryParse(typeLibIdString, out var typeLibId))
                {
                    logger.Warning($"Com Class {comClass.FullName} has TypeLib with wrong ID {typeLibIdString}.");
                }
                else
                {
                    // With no Version value, the code falls back to picking the highest parsable
                    // version subkey under TypeLib\{id}.
                    var typeLibVersion = typeLibRootKey.GetValue("Version")?.ToString();
                    if (typeLibVersion == null)
                    {
                        // If there's no version attribute Windows uses version 1.0
                        // If there are subkeys under TypeLib/<typeLibId>, it uses one of them
                        using var typeLibKey = Registry.ClassesRoot.OpenSubKey($@"TypeLib\{{{typeLibId}}}");
                        if (typeLibKey == null)
                        {
                            logger.Warning($"Com Class {comClass.FullName} has TypeLib {typeLibIdString} absent in registry.");
                        }
                        else
                        {
                            // The search starts at 0.0 and needs a strictly greater version to be
                            // chosen, so a lone "0.0" subkey is never picked.
                            var searchVersionMajor = 0;
                            var serarchVersionMinor = 0;

                            // Find highier version
                            var versions = typeLibKey.GetSubKeyNames();
                            foreach (var tlVersion in versions)
                            {
                                if (TryParseTypeLibVersion(tlVersion, out var versionMajor, out var versionMinor))
                                {
                                    // Example: subkeys "1.0", "2.5", "2.10" and "abc" parse to
                                    // 1.0, 2.5 and 2.10, while "abc" is skipped. Minors compare as
                                    // numbers, so "2.10" is chosen.
                                    if (searchVersionMajor < versionMajor || searchVersionMajor == versionMajor && serarchVersionMinor < versionMinor)
                                    {
                                        searchVersionMajor = versionMajor;
                                        serarchVersionMinor = versionMinor;
                                        typeLibVersion = tlVersion;
                                    }
                                }
                            }
                        }
                    }

                    // Null here means no Version value and no subkey above 0.0, or a missing
                    // TypeLib key that was already warned about. Either way the load step is
                    // skipped, and the first case logs nothing.
                    if (typeLibVersion != null)
                    {
                        if (!TryParseTypeLibVersion(typeLibVersion, out var versionMajor, out var versionMinor))
                        {
                            logger.Warning($"Com Class {comClass.FullName} has TypeLib with wrong version {typeLibVersion}.");
                        }
                        else
                        {
                            // LoadTypeLib turns any nonzero HRESULT into null, so the reason for a
                            // failed load is not logged.
                            var typeLib = typeLibId.LoadTypeLib(versionMajor, versionMinor);
                            if (typeLib == null)
                            {
                                logger.Warning($"Can not load TypeLib {typeLibIdString} for Com Class {comClass.FullName}.");
                            }
                            else if (!FindClassInTypeLib(typeLib, classId))
                            {
                                logger.Warning($"TypeLib {typeLibIdString} does not contain Com Class {comClass.FullName}.");
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Any exception, such as a registry access or COM error, ends the remaining checks for
            // this class and is logged with the exception attached.
            logger.Warning(ex, "Unknown error while verifying Com Class " + comClass.FullName + ".");
        }
    }

    /// <summary>
    /// The type is first resolved to a ComImport interface, so passing a class checks the first
    /// such interface found among the ones it implements. If none is found, the method returns
    /// silently.
    /// </summary>
    public static void LogComInterfaceState(this Type comInterface, ILogger logger)
    {
        comInterface = comInterface.FindMainComInterface();
        if (comInterface == null || logger == null)
        {
            return;
        }

        try
        {
            // Open Interface registry key
            var clsid = comInterface.GUID;
            // The GUID held in clsid is the interface's own GUID, and the key opened is
            // Interface\{that GUID}.
            using var rootKey = Registry.ClassesRoot.OpenSubKey($@"Interface\{{{clsid}}}");
            if (rootKey == null)
            {
                logger.Warning("Com Interface " + comInterface.FullName + " is absent in registry.");
                return;
            }

            // Checks:
            // - ProxyStubClsid32 Registered
            // - TypeLib Registered
            // - TypeLib exists
            // - TypeLib has interface record

            using var proxyStubKey = rootKey.OpenSubKey("ProxyStubClsid32");
            if (proxyStubKey == null)
            {
                logger.Warning("Com Interface " + comInterface.FullName + " does not have registered ProxyStub.");
            }
            else
            {
                // Only checks that a default value is present; the proxy stub CLSID it names is
                // not itself looked up.
                if (proxyStubKey.GetValue(null) == null)
                {
                    logger.Warning("Com Interface " + comInterface.FullName + " has unknown ProxyStub CLSID.");
                }
            }

            using var typeLibRootKey = rootKey.OpenSubKey("TypeLib");
            if (typeLibRootKey == null)
            {
                logger.Warning("Com Interface " + comInterface.FullName + " does not have registered TypeLib.");
            }
            else
            {
                var typeLibIdString = typeLibRootKey.GetValue(null)?.ToString();
                if (typeLibIdString == null)
                {
                    logger.Warning("Com Interface " + comInterface.FullName + " has unknown TypeLib ID.");
                }
                else if (!Guid.TryParse(typeLibIdString, out var typeLibId))
                {
                    logger.Warning($"Com Interface {comInterface.FullName} has TypeLib with wrong ID {typeLibIdString}.");
                }
                else
                {
                    var typeLibVersion = typeLibRootKey.GetValue("Version")?.ToString();
                    // Unlike the class check, a missing Version is reported here and no subkeys
                    // are searched as a fallback.
                    if (typeLibVersion == null)
                    {
                        logger.Warning("Com Interface " + comInterface.FullName + " has unknown TypeLib Version.");
                    }
                    else
                    {
                        if (!TryParseTypeLibVersion(typeLibVersion, out var versionMajor, out var versionMinor))
                        {
                            logger.Warning($"Com Interface {comInterface.FullName} has TypeLib with wrong version {typeLibVersion}.");
                        }
                        else
                        {
                            var typeLib = typeLibId.LoadTypeLib(versionMajor, versionMinor);
                            if (typeLib == null)
                            {
                                logger.Warning($"Can not load TypeLib {typeLibIdString} for Com Interface {comInterface.FullName}.");
                            }
                            else if (!FindInterfaceInTypeLib(typeLib, clsid))
                            {
                                logger.Warning($"TypeLib {typeLibIdString} does not contain Com Interface {comInterface.FullName}.");
                            }
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            logger.Warning(ex, "Unknown error while verifying Com Interface " + comInterface.FullName + ".");
        }
    }

    /// <summary>
    /// Public, so it works on any path, not only LocalServer32 values. Expansion turns references
    /// such as %SystemRoot% into real folders first. File.Exists also returns false when the path
    /// can't be accessed, so that case logs as a missing file.
    /// </summary>
    public static void LogComServicePathState(this string filePath, ILogger logger)
    {
        if (string.IsNullOrEmpty(filePath) || logger == null)
        {
            return;
        }

        try
        {
            filePath = Environment.ExpandEnvironmentVariables(filePath);
            if (!System.IO.File.Exists(filePath))
            {
                logger.Warning("Can not find service file " + filePath + ".");
            }
            else if (!CanExecuteFile(filePath))
            {
                logger.Warning("There is no read & execute right to service file \"" + filePath + "\".");
            }
        }
        catch (Exception ex)
        {
            logger.Warning(ex, "Unknown error while verifying service file access \"" + filePath + "\".");
        }
    }

    /// <summary>
    /// Parses a "major.minor" string as decimal ushorts, and the minor part is optional. Examples:
    /// "1.2" gives 1 and 2; "3" gives 3 and 0; "1.2.9" ignores the third part; "x.1", "70000" (too
    /// large for ushort) and "" return false.
    /// </summary>
    private static bool TryParseTypeLibVersion(string typeLibVersion, out ushort versionMajor, out ushort versionMinor)
    {
        versionMajor = 0;
        versionMinor = 0;

        // Split always returns at least one element, so indexing element zero is fine even for an
        // empty string.
        var versionParts = typeLibVersion.Split('.');
        if (!ushort.TryParse(versionParts[0], out versionMajor))
        {
            return false;
        }
        if (versionParts.Length > 1)
        {
            if (!ushort.TryParse(versionParts[1], out versionMinor))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Searches depth first: the type itself wins if it is a ComImport interface, otherwise each
    /// implemented or base interface is tried in GetInterfaces order and the first match is
    /// returned. Reflection does not define that order, so with several COM interfaces which one is
    /// picked is not guaranteed.
    /// </summary>
    private static Type FindMainComInterface(this Type type)
    {
        if (type.IsInterface && type.GetCustomAttribute<ComImportAttribute>() != null)
        {
            return type;
        }

        foreach(var interfaceType in type.GetInterfaces())
        {
            var foundType = interfaceType.FindMainComInterface();
            if (foundType != null)
            {
                return foundType;
            }
        }

        return null;
    }

    /// <summary>
    /// Wraps LoadRegTypeLib, which looks a type library up by its registered GUID and version; the
    /// 0 fills its locale argument. Callers in this file always pass both version parts, so the 1.0
    /// defaults are never used here.
    /// </summary>
    private static ITypeLib LoadTypeLib(this Guid typeLibId, ushort verMajor = 1, ushort verMinor = 0)
    {
        var hr = NativeUtils.LoadRegTypeLib(ref typeLibId, verMajor, verMinor, 0, out var typeLib);
        if (hr != 0)
        {
            // Something wrong
            return null;
        }

        return typeLib;
    }

    /// <summary>
    /// Scans every type info in the library for an interface or dispatch entry whose GUID equals
    /// the given one.
    /// </summary>
    private static bool FindInterfaceInTypeLib(ITypeLib typeLib, Guid iid)
    {
        var typeInfoCount = typeLib.GetTypeInfoCount();
        for (var index = 0; index < typeInfoCount; index++)
        {
            typeLib.GetTypeInfo(index, out var typeInfo);
            // GetTypeAttr hands back memory owned by the type info. The finally releases it on
            // every iteration, including the early return when a match is found.
            typeInfo.GetTypeAttr(out var intPtr);
            try
            {
                var typeAttr = Marshal.PtrToStructure<TYPEATTR>(intPtr);
                if (typeAttr.typekind == TYPEKIND.TKIND_INTERFACE || typeAttr.typekind == TYPEKIND.TKIND_DISPATCH)
                {
                    if (typeAttr.guid == iid)
                    {
                        return true;
                    }
                }
            }
            finally
            {
                typeInfo.ReleaseTypeAttr(intPtr);
            }
        }

        return false;
    }

    /// <summary>
    /// Same scan as FindInterfaceInTypeLib, but only coclass entries can match.
    /// </summary>
    private static bool FindClassInTypeLib(ITypeLib typeLib, Guid clsid)
    {
        var typeInfoCount = typeLib.GetTypeInfoCount();
        for (var index = 0; index < typeInfoCount; index++)
        {
            typeLib.GetTypeInfo(index, out var typeInfo);
            typeInfo.GetTypeAttr(out var intPtr);
            try
            {
                var typeAttr = Marshal.PtrToStructure<TYPEATTR>(intPtr);
                if (typeAttr.typekind == TYPEKIND.TKIND_COCLASS)
                {
                    if (typeAttr.guid == clsid)
                    {
                        return true;
                    }
                }
            }
            finally
            {
                typeInfo.ReleaseTypeAttr(intPtr);
            }
        }

        return false;
    }

    /// <summary>
    /// Probes access by opening the file for read plus execute with the current process's identity,
    /// then closes the handle at once. Read and write sharing is requested so that other processes
    /// holding the file open with compatible sharing don't cause a failure.
    /// </summary>
    private static bool CanExecuteFile(string filePath)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return false;
        }

        const uint GENERIC_READ = 0x80000000;
        const uint GENERIC_EXECUTE = 0x20000000;
        const uint FILE_SHARE_READ = 0x00000001;
        const uint FILE_SHARE_WRITE = 0x00000002;
        const uint OPEN_EXISTING = 3;
        const uint FILE_ATTRIBUTE_NORMAL = 0;

        var handle = NativeUtils.CreateFile(
            filePath,
            GENERIC_READ | GENERIC_EXECUTE,
            FILE_SHARE_READ | FILE_SHARE_WRITE,
            IntPtr.Zero,
            OPEN_EXISTING,
            FILE_ATTRIBUTE_NORMAL,
            IntPtr.Zero);

        // -1 is INVALID_HANDLE_VALUE. Any failure, including access denied, a sharing conflict or
        // a bad path, returns false and is reported by the caller as a missing read & execute
        // right.
        if (handle == new IntPtr(-1))
        {
            return false;
        }

        NativeUtils.CloseHandle(handle);
        return true;
    }

    /// <summary>
    /// ServiceController.GetServices returns new controller objects for the installed non-driver
    /// services. Each one is disposed in the finally whether or not a match is found. The match is
    /// on the service name, not the display name.
    /// </summary>
    private static bool HasWindowsService(string serviceName)
    {
        var services = ServiceController.GetServices();
        try
        {
            return services.Any(s => s.ServiceName.Equals(serviceName, StringComparison.OrdinalIgnoreCase));
        }
        finally
        {
            foreach (var service in services)
            {
                service.Dispose();
            }
        }
    }
}
