/*
 * Keeps one primary process per Windows user and forwards the command lines of later launches to
 * it over a named pipe. The constructor opens a per-user named semaphore with two slots and takes
 * one, and the process that created the semaphore becomes the first instance. In the first
 * instance, CreatePipeServerAndStartListening starts a long-running listener loop and blocks until
 * the pipe exists or recovery is abandoned. Any other instance writes its arguments to the pipe
 * and gets false. Lines are only read after NotifyInitializationCompleted, and Dispose cancels the
 * listener and returns the semaphore slot.
 */
using PelvaZo.Core.Enums;
using Microsoft.Extensions.Logging;
using System.Diagnostics;
using System.IO.Pipes;
using System.Security.Principal;
using System.Windows;

namespace PelvaZo.Services;

/// <summary>
/// Prevents multiple instances of the same program to execute at the same time for a specific WindowsIdentity
/// </summary>
public class SingleInstanceService : IDisposable
{
    // All object declaration need to be ordered this way to ensure fields initialization orders

    private readonly Semaphore _semaphore;
    /// <summary>
    /// True only in the process whose constructor created the named semaphore; it decides between
    /// serving the pipe and sending arguments.
    /// </summary>
    private readonly bool _firstInstance;
    /// <summary>
    /// Completed by NotifyInitializationCompleted; a connected client's line is not read before
    /// this completes.
    /// </summary>
    private readonly TaskCompletionSource _initializationTaskCompletionSource = new();
    /// <summary>
    /// Unblocks CreatePipeServerAndStartListening with true once a pipe has been created, or with
    /// false when recovery gives up.
    /// </summary>
    private readonly TaskCompletionSource<bool> _pipeServerCreationTaskCompletionSource = new();
    /// <summary>
    /// Cancelled by Dispose, and by the listener itself after too many access failures; either way
    /// it ends the listener loop.
    /// </summary>
    private readonly CancellationTokenSource _listenForArgumentsAsyncCancellationTokenSource = new();

    private bool _disposed;

    private ILogger? _logger;
    /// <summary>
    /// Counts consecutive UnauthorizedAccessException failures and is reset to zero after each
    /// successful connection.
    /// </summary>
    private int _pipeRecoveryAttempts;
    private const int MAX_PIPE_RECOVERY_ATTEMPTS = 5;
    private const int PIPE_CONNECTION_TIMEOUT_MS = 2000;

    public event Action<string>? OnArgumentsReceived;

    public SingleInstanceService()
    {
        // Each live instance holds one of the two slots, so a third concurrent instance of the
        // same user waits here.
        _semaphore = new Semaphore(2, 2, GenerateSemaphoreName(), out _firstInstance);

        // After 500 ms with both slots still held, for example while the first instance runs and a
        // second is still forwarding its arguments, the constructor throws.
        if (!_semaphore.WaitOne(500))
        {
            throw new InvalidOperationException("Failing waiting the semaphore as too many instances already started");
        }
    }

    ~SingleInstanceService()
    {
        Dispose(false);
    }

    public bool CreatePipeServerAndStartListening()
    {
        if (!_firstInstance)
        {
            SendArguments();
            return false;
        }

        Task.Factory.StartNew(ListenForArgumentsAsync, TaskCreationOptions.LongRunning);

        // Blocks the caller until the listener reports the first pipe creation; later reports are
        // ignored by SetServerCreationTaskStatus.
        return _pipeServerCreationTaskCompletionSource.Task.GetAwaiter().GetResult();
    }

    public void NotifyInitializationCompleted()
    {
        // SetResult throws if the task is already completed, so this can only be called once per
        // instance.
        _initializationTaskCompletionSource.SetResult();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    public void AddLogger(ILoggerFactory loggerFactory)
    {
        _logger = loggerFactory.CreateLogger<SingleInstanceService>();
    }

    private async Task ListenForArgumentsAsync()
    {
        var pipeName = GenerateSemaphoreName();
        var cancellationToken = _listenForArgumentsAsyncCancellationTokenSource.Token;

        while (!cancellationToken.IsCancellationRequested)
        {
            try
            {
                var userIdentifier = WindowsIdentity.GetCurrent().User;
                var pipeSecurity = new PipeSecurity();
                // The ACL grants pipe access only to the current user's SID; a missing user SID
                // throws here and falls into the generic retry handler below.
                pipeSecurity.AddAccessRule(new PipeAccessRule(
                    userIdentifier ?? throw new InvalidOperationException("windows identity user is null"),
                    PipeAccessRights.ReadData | PipeAccessRights.WriteData | PipeAccessRights.CreateNewInstance | PipeAccessRights.ReadExtendedAttributes | PipeAccessRights.WriteExtendedAttributes | PipeAccessRights.ReadAttributes | PipeAccessRights.WriteAttributes | PipeAccessRights.ReadPermissions,
                    System.Security.AccessControl.AccessControlType.Allow));

                // Creates one inbound pipe instance; await using disposes it at the end of each
                // iteration, so the next iteration creates a fresh pipe for the next client.
                await using var pipeServer = NamedPipeServerStreamAcl.Create(
                    pipeName,
                    PipeDirection.In,
                    1,
                    PipeTransmissionMode.Byte,
                    PipeOptions.Asynchronous,
                    inBufferSize: 0,
                    outBufferSize: 0,
                    pipeSecurity);

                try
                {
                    var waitForConnectionTask = pipeServer.WaitForConnectionAsync(cancellationToken);
                    // Reports success as soon as the wait has started, before any client connects.
                    SetServerCreationTaskStatus(true);
                    // A client may connect early, but its line stays in the pipe until
                    // initialization has also completed.
                    await Task.WhenAll(
                        waitForConnectionTask,
                        _initializationTaskCompletionSource.Task);

                    _pipeRecoveryAttempts = 0;

                    using var reader = new StreamReader(pipeServer);
                    // Only one line is read, because SendArguments and SendPipeErrorCommand each
                    // write a single line.
                    var args = await reader.ReadLineAsync().WaitAsync(cancellationToken);

                    try
                    {
                        OnArgumentsReceived?.Invoke(args);
                    }
                    catch (Exception ex)
                    {
                        _logger?.LogError(ex, "First instance error while invoking OnArgumentsReceived with Args: {Args}", args);
                        continue;
                    }
                }
                catch (OperationCanceledException)
                {
                    _logger?.LogInformation("WaitForConnectionAsync cancelled by SingleInstanceService.Dispose()");
                    // After cancellation the loop condition is false, so this continue leaves the
                    // loop.
                    continue;
                }
            }
            catch (UnauthorizedAccessException uaex)
            {
                // Trace: failures one to five each raise the counter, taking it from 0 up to 5;
                // the sixth consecutive failure finds 5 and stops retrying.
                if (_pipeRecoveryAttempts >= MAX_PIPE_RECOVERY_ATTEMPTS)
                {
                    _logger?.LogError(uaex, "Maximum pipe recovery attempts reached ({MaxAttempts}), exiting.", MAX_PIPE_RECOVERY_ATTEMPTS);
                    MessageBox.Show("Unable to communicate to the Shieldline process. Try restarting your computer if this error persists.",
                                    "Error",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                    // Reports failure so that a caller still blocked in
                    // CreatePipeServerAndStartListening receives false.
                    SetServerCreationTaskStatus(false);
                    _listenForArgumentsAsyncCancellationTokenSource.Cancel();
                    break;
                }

                _logger?.LogError(uaex, "Unauthorized access exception on named pipe.");

                // Sends the error text to whichever process currently serves the pipe name, with
                // this process's session ID and its arguments minus the program path.
                SendPipeErrorCommand($"Confused second instance error in SessionID: [{Process.GetCurrentProcess().SessionId}] -- [{uaex.Message}] -- Arguments: [{string.Join(' ', Environment.GetCommandLineArgs().Skip(1))}]");

                await Task.Delay(TimeSpan.FromSeconds(2));

                _pipeRecoveryAttempts++;
                continue;
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Unexpected error while waiting for connections from a second instance.");

                // All other failures are retried every second, with no limit on attempts.
                await Task.Delay(TimeSpan.FromSeconds(1));
                continue;
            }
        }
    }

    private void SetServerCreationTaskStatus(bool status)
    {
        // Only the first status is kept, since every loop iteration reports true again.
        if (!_pipeServerCreationTaskCompletionSource.Task.IsCompleted)
        {
            _pipeServerCreationTaskCompletionSource.SetResult(status);
        }
    }

    /// <summary>
    /// Sends the current arguments to the first instance using a NamedPipeClientStream
    /// </summary>
    private void SendArguments()
    {
        try
        {
            using var pipeClient = new NamedPipeClientStream(
                ".",
                GenerateSemaphoreName(),
                PipeDirection.Out,
                PipeOptions.None);

            // Times out after 2 s if no server is waiting; the catch below turns any failure into
            // a message box, and the method still returns normally.
            pipeClient.Connect(PIPE_CONNECTION_TIMEOUT_MS); // timeout in ms

            using var writer = new StreamWriter(pipeClient);

            var arguments = string.Empty;

            // The arguments include element 0, the program path. Example: app.exe, --open and
            // C:\My File.txt become app.exe --open "C:\My File.txt" once the trailing space is
            // trimmed.
            foreach (var arg in Environment.GetCommandLineArgs())
            {
                if (arg.Contains(' '))
                {
                    arguments = arguments + '"' + arg + '"' + ' ';
                }
                else
                {
                    arguments = arguments + arg + ' ';
                }
            }

            arguments = arguments.Trim();

            // AutoFlush pushes the line through the pipe before the writer and the client are
            // disposed.
            writer.AutoFlush = true;
            writer.WriteLine(arguments);
        }
        catch (Exception)
        {
            MessageBox.Show("Unexpected error while signaling first instance.",
                            "Error",
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
        }
    }

    private void Dispose(bool isDisposing)
    {
        if (_disposed)
        {
            return;
        }

        // Through the shared token, this stops any pending connection wait or line read in the
        // listener.
        _listenForArgumentsAsyncCancellationTokenSource.Cancel();

        try
        {
            // Returns the slot taken in the constructor; a SemaphoreFullException is only logged.
            _semaphore.Release();
        }
        catch (SemaphoreFullException ex)
        {
            _logger?.LogWarning(ex, "Semaphore full exception during release.");
        }

        try
        {
            _semaphore.Dispose();
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Exception during semaphore disposal.");
        }

        _disposed = true;
    }

    /// <summary>
    /// Generate a semaphore name for the current Client Identity
    /// </summary>
    /// <returns>Semaphore name</returns>
    private static string GenerateSemaphoreName()
    {
        // The fixed GUID ties the name to this program and the user SID makes it per user; the
        // same string also names the pipe.
        var guid = new Guid("B1CDD42D-DA9D-4063-A195-76AF6FED2554");
        return $"PelvaZo_{guid}_{WindowsIdentity.GetCurrent().User}";
    }

    private bool SendPipeErrorCommand(string logMessage)
    {
        try
        {
            using var pipeClient = new NamedPipeClientStream(
                ".",
                GenerateSemaphoreName(),
                PipeDirection.Out,
                PipeOptions.None);

            pipeClient.Connect(PIPE_CONNECTION_TIMEOUT_MS);

            using var writer = new StreamWriter(pipeClient);
            writer.AutoFlush = true;
            // The first instance receives this line through OnArgumentsReceived like any forwarded
            // command line, with the command name after a leading --.
            writer.WriteLine($"--{AutomationCommand.PipeError.ToString()} {logMessage}");
            // Returns false instead of throwing when no server accepts within the timeout or the
            // write fails.
            return true;
        }
        catch (Exception ex)
        {
            _logger?.LogError(ex, "Error sending PipeError command to first instance.");
            return false;
        }
    }
}
