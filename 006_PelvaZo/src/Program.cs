/*
 * Startup runs as a chain of steps: Main may first relaunch the program with .NET runtime
 * diagnostics turned off and then exit. Otherwise it creates the shared BenchmarkService in a
 * static field, claims the single-instance pipe, and starts the service connection. It then
 * configures SentryService, makes sure windir is set, and finally builds and runs the WPF App.
 * Each helper times its work in a benchmark scope in the "Startup" category, so the benchmark
 * field must be assigned before any helper runs. A failed single-instance claim ends Main without
 * ever creating the App.
 */
using System.Diagnostics;
using System.IO;
using System.Windows;
using PelvaZo.Core.Benchmarking;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Services;

namespace PelvaZo;

/// <summary>
/// Represents a class responsible for instantiating App object, used to launch the program.
/// </summary>
internal static class Program
{
	/// <summary>
	/// Null until Main assigns it, which is why the helpers dereference it with the null-forgiving
	/// operator; it is also handed to the App as its BenchmarkService.
	/// </summary>
	private static BenchmarkService? s_benchmarkService;

	[STAThread]
	public static void Main(string[] args)
	{
		// A true result means a child copy was started with diagnostics off, so this process stops
		// here. The child sees DOTNET_EnableDiagnostics equal to "0" and does not relaunch again.
		if (DisableRuntimeDiagnostics(args))
		{
			return;
		}

		s_benchmarkService = new BenchmarkService();

		// Null covers both a pipe that could not be claimed and a startup error already reported
		// by message box; either way no App is built.
		var singleInstanceService = CreateSingleInstanceService();
		if (singleInstanceService == null)
		{
			return;
		}

		var serviceConnectionFactory = new ValreTecConnectionFactory();
		// Started here, before the App exists, and the same factory is later passed to the App
		// through its ValreTecConnectionFactory property.
		serviceConnectionFactory.StartConnecting();

		var sentryService = CreateSentryService();
		EnsureWinDirEnvironmentVariable();

		RunApp(sentryService, singleInstanceService, serviceConnectionFactory);
	}

	private static SentryService CreateSentryService()
	{
		// The using declaration closes the benchmark when the method returns, so the timing covers
		// both construction and Configure.
		using var bench = s_benchmarkService!.CreateBenchmark("Create SentryService", "Startup", true);
		var sentryService = new SentryService();
		sentryService.Configure();

		return sentryService;
	}

	private static SingleInstanceService? CreateSingleInstanceService()
	{
		using var bench = s_benchmarkService!.CreateBenchmark("Create SingleInstanceService", "Startup", true);
		try
		{
			var singleInstanceService = new SingleInstanceService();
			// On false the service is disposed so whatever it opened is released, and null tells
			// Main to stop.
			if (!singleInstanceService.CreatePipeServerAndStartListening())
			{
				singleInstanceService.Dispose();

				return null;
			}

			return singleInstanceService;
		}
		catch (InvalidOperationException)
		{
			MessageBox.Show("Too many UI instances started !");

			return null;
		}
		catch (Exception)
		{
			MessageBox.Show("Fatal error during startup", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
			throw;
		}
	}

	private static void RunApp(
		SentryService sentryService,
		SingleInstanceService singleInstanceService,
		IValreTecConnectionFactory connectionFactory)
	{
		// Declared outside the using block so the first benchmark times only construction and
		// property assignment.
		App app;
		using (var bench = s_benchmarkService!.CreateBenchmark("Create App", "Startup", true))
		{
			app = new App
			{
				SingleInstanceService = singleInstanceService,
				SentryService = sentryService,
				BenchmarkService = s_benchmarkService,
				ValreTecConnectionFactory = connectionFactory,
			};
		}

		// Exception handlers are installed before InitializeComponent, so they are already in
		// place while WPF resources load.
		using (var bench = s_benchmarkService.CreateBenchmark("Initialize Sentry exception handlers", "Startup", true))
		{
			app.InitializeSentryExceptionHandlers();
		}

		using (var bench = s_benchmarkService.CreateBenchmark("Initialize App WPF resources", "Startup", true))
		{
			app.InitializeComponent();
		}

		// Run blocks until the application exits and is not inside any benchmark scope.
		app.Run();
	}

	/// <summary>
	/// Fills in windir only when it is missing or empty, trying in order the Windows special
	/// folder, SystemRoot, the parent of the system directory, SystemDrive plus "Windows", and
	/// finally a fixed path. The change applies to this process's environment, and any exception is
	/// swallowed.
	/// </summary>
	private static void EnsureWinDirEnvironmentVariable()
	{
		using var bench = s_benchmarkService!.CreateBenchmark("Ensure windir environment variable", "Startup", true);

		try
		{
			var existingEnvVariable = Environment.GetEnvironmentVariable("windir");
			if (!string.IsNullOrEmpty(existingEnvVariable))
				return;

			var windowsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Windows);
			if (!string.IsNullOrEmpty(windowsFolder))
			{
				Environment.SetEnvironmentVariable("windir", windowsFolder);
				return;
			}

			var systemRootEnvValue = Environment.GetEnvironmentVariable("SystemRoot");
			if (!string.IsNullOrEmpty(systemRootEnvValue))
			{
				Environment.SetEnvironmentVariable("windir", systemRootEnvValue);
				return;
			}

			// Fallback: derive parent of System32.
			var systemDir = Environment.SystemDirectory;
			if (!string.IsNullOrEmpty(systemDir))
			{
				// For example, a system directory of "C:\Windows\System32" gives the parent
				// "C:\Windows".
				var parent = Path.GetDirectoryName(systemDir);
				if (!string.IsNullOrEmpty(parent))
				{
					Environment.SetEnvironmentVariable("windir", parent);
					return;
				}
			}

			var systemDrive = Environment.GetEnvironmentVariable("SystemDrive");
			if (!string.IsNullOrEmpty(systemDrive))
			{
				// Path.Join inserts the separator, so a SystemDrive of "C:" yields "C:\Windows".
				Environment.SetEnvironmentVariable("windir", Path.Join(systemDrive, "Windows"));
				return;
			}

			Environment.SetEnvironmentVariable("windir", "C:\\Windows");
		}
		catch
		{
			// As last resort, silently fail but keep app running
		}
	}

	/// <summary>
	/// Returns true only when a child process was actually started; every other path returns false
	/// so startup continues in this process.
	/// </summary>
	private static bool DisableRuntimeDiagnostics(string[] args)
	{
		// Any value other than "0", including an unset variable (null), leads to a relaunch.
		var shouldRelaunchWorkaround = Environment.GetEnvironmentVariable("DOTNET_EnableDiagnostics") != "0";
		if (!shouldRelaunchWorkaround)
		{
			return false;
		}

		// ProcessPath can be null, so the main module's file name is the fallback; with no path at
		// all the program simply runs in place.
		var exePath = Environment.ProcessPath ?? Process.GetCurrentProcess().MainModule?.FileName;
		if (string.IsNullOrEmpty(exePath))
		{
			return false;
		}

		// UseShellExecute must be false for the Environment and ArgumentList settings below to
		// take effect.
		var startInfo = new ProcessStartInfo
		{
			UseShellExecute = false,
			FileName = exePath,
			WindowStyle = ProcessWindowStyle.Normal,
		};

		// Forward original args
		foreach (var arg in args)
		{
			// ArgumentList passes each argument as its own item, so arguments containing spaces
			// reach the child unchanged.
			startInfo.ArgumentList.Add(arg);
		}

		// Only the child's environment gets the "0" value; this process keeps its own settings.
		startInfo.Environment["DOTNET_EnableDiagnostics"] = "0";

		try
		{
			Process.Start(startInfo);
			return true;
		}
		catch
		{
			// If Start throws, the program continues here instead of exiting.
			return false;
		}
	}
}
