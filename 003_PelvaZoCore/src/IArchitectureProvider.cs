/*
 * Declares a single call that returns an Architecture value, so implementations can vary.
 */
using System.Runtime.InteropServices;

namespace PelvaZo.Core;

public interface IArchitectureProvider
{
    Architecture GetProcessArchitecture();
}
