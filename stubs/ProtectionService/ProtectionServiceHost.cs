// Stand-in for the protection service process, a Windows service these machines lack: runs the service's controllers in this process.
using System.Runtime.InteropServices;
using PelvaZo.Services.Interfaces.Controllers;

namespace Draberia.ProtectionService;

public static class ProtectionServiceHost
{
    public static readonly Guid ValreTecClassId = new("5D9E3F0A-7C41-4E8B-9B2D-6A1F0C3E8B47");

    private const int CO_E_SERVER_EXEC_FAILURE = unchecked((int)0x80080005);
    private const int REGDB_E_CLASSNOTREG = unchecked((int)0x80040154);

    private static readonly object s_lock = new();
    private static ValreTecControllerStandIn s_service;

    /// <summary>The service runs from the machine's start, as the Windows service does.</summary>
    static ProtectionServiceHost()
    {
        Start();
    }

    public static bool IsRunning
    {
        get
        {
            lock (s_lock)
            {
                return s_service != null;
            }
        }
    }

    /// <summary>
    /// Starts the service with its data under dataDir (by default the user's local data folder).
    /// A running service is left as it is.
    /// </summary>
    public static void Start(string dataDir = null)
    {
        lock (s_lock)
        {
            s_service ??= new ValreTecControllerStandIn(
                dataDir ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "ValreTec"),
                AppContext.BaseDirectory);
        }
    }

    /// <summary>Stops the service; clients connected to it keep controllers that no longer answer.</summary>
    public static void Stop()
    {
        ValreTecControllerStandIn service;
        lock (s_lock)
        {
            service = s_service;
        }

        service?.Stop(false);
    }

    internal static void Stopped(ValreTecControllerStandIn service)
    {
        lock (s_lock)
        {
            if (ReferenceEquals(s_service, service))
            {
                s_service = null;
            }
        }
    }

    public static bool IsKnownClass(Guid classId) => classId == ValreTecClassId;

    /// <summary>Gives a client the root controller of the running service.</summary>
    public static object Connect(Guid classId, string clientName)
    {
        if (!IsKnownClass(classId))
        {
            throw new COMException($"Class {classId:B} is not registered.", REGDB_E_CLASSNOTREG);
        }

        ValreTecControllerStandIn service;
        lock (s_lock)
        {
            service = s_service;
        }

        return service == null
            ? throw new COMException("The protection service is not running.", CO_E_SERVER_EXEC_FAILURE)
            : ComStandIn.Create<IValreTecControllerX>(service);
    }
}
