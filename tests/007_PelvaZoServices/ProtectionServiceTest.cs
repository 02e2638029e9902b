using System;
using System.IO;
using Draberia.ProtectionService;
using PelvaZo.Services;

namespace PelvaZo.Tests.Services
{
    /// <summary>
    /// Each test starts the protection service's stand-in on a folder of its own, with a connection
    /// to hand the services, and puts the shared one back when it ends.
    /// </summary>
    public abstract class ProtectionServiceTest : IDisposable
    {
        protected readonly DirectoryInfo _root = Directory.CreateTempSubdirectory();
        private protected readonly ConnectedValreTec _valreTec = new();
        protected readonly UnsubscriptionService _unsubscription = new();

        protected ProtectionServiceTest()
        {
            ProtectionServiceHost.Stop();
            ProtectionServiceHost.Start(Path.Combine(_root.FullName, "service"));
        }

        public void Dispose()
        {
            ProtectionServiceHost.Stop();
            ProtectionServiceHost.Start();
            _root.Delete(true);
        }
    }
}
