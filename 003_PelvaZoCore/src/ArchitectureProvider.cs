using System.Runtime.InteropServices;

namespace PelvaZo.Core;

/// <summary>
/// The architecture this process runs as, as the runtime reports it.
/// </summary>
public class ArchitectureProvider : IArchitectureProvider
{
    public Architecture GetProcessArchitecture() => RuntimeInformation.ProcessArchitecture;
}
