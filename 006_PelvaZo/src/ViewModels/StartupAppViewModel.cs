/*
 * Wraps one StartupApp record as a bindable row. The constructor derives FileName, FileDescription
 * and Company from TargetPath. It reads the executable's version resource when the file exists,
 * and falls back to ValueName and "Unknown" when it does not. With a null or empty TargetPath all
 * three stay null. Toggling Checked first asks IStartupApplicationsService to write the approval,
 * and only when that succeeds does it send an enable or disable telemetry event and update the
 * bound value.
 */
using PelvaZo.Core.Extensions;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Mvvm;
using System;
using System.Diagnostics;
using System.IO;

namespace PelvaZo.ViewModels
{
    public class StartupAppViewModel : BindableBase
    {
        private bool _checked;
        private readonly StartupApp _startupApp;
        private readonly IStartupApplicationsService _startupApplicationsService;
        private readonly IAmplitudeService _amplitudeService;
        private readonly IOSFacilities _osFacilities;

        public StartupAppViewModel(StartupApp startupApp,
                                   IStartupApplicationsService startupApplicationsService,
                                   IAmplitudeService amplitudeService,
                                   IOSFacilities osFacilities)
        {
            _startupApplicationsService = startupApplicationsService;
            _amplitudeService = amplitudeService;
            _osFacilities = osFacilities;

            _startupApp = startupApp;
            _checked = startupApp.StartupEnabled;

            if (!String.IsNullOrEmpty(_startupApp?.TargetPath))
            {

                var idx = _startupApp.TargetPath.LastIndexOf("\\"); // FileName should come after the last '\' in path
                // For "C:\Tools\app.exe" the last backslash is at index 8, so the slice from index
                // 9 gives FileName "app.exe". A path with no backslash, such as "app.exe", yields
                // "Unknown".
                FileName = idx == -1 ? "Unknown" : _startupApp.TargetPath[(idx + 1)..];
                // A missing target still gives a displayable row, because the registry value name
                // stands in for the description when no version resource can be read.
                if (File.Exists(_startupApp.TargetPath))
                {
                    FileInfo = FileVersionInfo.GetVersionInfo(_startupApp.TargetPath);
                    FileDescription = FileInfo.FileDescription;
                    Company = FileInfo.CompanyName;
                }
                else
                {
                    FileDescription = startupApp.ValueName;
                    Company = "Unknown";
                }
            }
        }

        public FileVersionInfo FileInfo { get; init; }

        public string FileName { get; init; }
        
        public string FileDescription { get; init; }
        
        public string Company { get; init; }

        public bool IsSystem => _startupApp.SystemWide;

        /// <summary>
        /// Returns "None" when TargetPath is null, and that text is also what the telemetry event
        /// carries as PathName.
        /// </summary>
        public string Path => _startupApp.TargetPath ?? "None";

        public bool Checked
        {
            get => _checked; 
            set
            {
                // The service result gates everything below. When it returns false, _checked keeps
                // its old value and no telemetry or change notification is raised.
                if (_startupApplicationsService.SetStartupApprovedRegKey(_startupApp, value))
                {
                    var currentUsername = Environment.GetEnvironmentVariable("USERNAME");

                    // Use user name from user session
                    var sessionUsername = _osFacilities.GetActiveUserName();
                    if (!String.IsNullOrEmpty(sessionUsername))
                    {
                        int index = sessionUsername.LastIndexOf('\\');
                        if (index >= 0)
                        {
                            sessionUsername = sessionUsername[(index + 1)..];
                        }
                    }

                    var telemetryEvent = value ? "Enable StartupApplication" : "Disable StartupApplication";
                    // Inside this class Path binds to the property above, not to System.IO.Path.
                    // SanitizeUserPath is therefore applied to the target path string, together
                    // with the environment user name and the session user name.
                    _amplitudeService.AddEvent(
                        telemetryEvent,
                        new AmplitudeEventProperties
                        {
                            Type = FileName,
                            PathName = Path.SanitizeUserPath(currentUsername, sessionUsername)
                        });

                    // SetProperty stores the value and raises PropertyChanged only when it differs
                    // from _checked.
                    SetProperty(ref _checked, value);
                }
            }
        }
    }
}
