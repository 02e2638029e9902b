/*
 * Works out the app's light or dark Theme from a saved preference, the OS version and Windows
 * preference changes. The constructor reads ApplicationSettings through _cymeTro and maps the
 * saved string to a SettingsDisplayTheme. If the string is missing or not recognised, it uses
 * SystemDefault on Windows 10 or higher and Light otherwise, then computes Theme. Setting
 * SettingsDisplayTheme recomputes Theme, saves the choice and raises SettingsDisplayThemeChanged.
 * On Windows 10 or higher, a General user preference change recomputes Theme and raises
 * SystemThemeChanged.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Win32;
using PelvaZo.Core.Enums;
using PelvaZo.Core.Interfaces;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using System;

namespace PelvaZo.Services
{
	public class ThemeService : IThemeService
	{
		private readonly ICymeTro _cymeTro;
		private readonly IOSFacilities _osFacilities;
		private readonly ILogger<ThemeService> _logger;
		private SettingsDisplayTheme _settingsDisplayTheme;

		public event Action<Theme> SystemThemeChanged;

		public event Action<SettingsDisplayTheme> SettingsDisplayThemeChanged;

		public SettingsDisplayTheme SettingsDisplayTheme
		{
			get
			{
				return _settingsDisplayTheme;
			}
			set
			{
				// Below Windows 10, SystemDefault is turned into Light, as in the constructor, so
				// SetTheme does not ask the OS for a theme there.
				if (value == SettingsDisplayTheme.SystemDefault && !(_osFacilities.IsWindows10OrHigher()))
				{
					_settingsDisplayTheme = SettingsDisplayTheme.Light;
				}
				else
				{
					_settingsDisplayTheme = value;
				}
				// Theme is recomputed before saving and raising the event, so a handler that reads
				// Theme sees the new value.
				SetTheme();
				_cymeTro!.AddOrUpdate<ApplicationSettings>(delegate (ApplicationSettings m)
				{
					// The enum name is stored, and the constructor matches against that same
					// ToString form.
					m.Theme = _settingsDisplayTheme.ToString();
				});
				SettingsDisplayThemeChanged?.Invoke(SettingsDisplayTheme);
			}
		}

		public Theme Theme { get; private set; }

		public ThemeService(ICymeTro cymeTro, IOSFacilities osFacilities, ILoggerFactory loggerFactory)
		{
			_cymeTro = cymeTro;
			_osFacilities = osFacilities;
			_logger = loggerFactory.CreateLogger<ThemeService>();
			ApplicationSettings applicationSettings = cymeTro.GetModel<ApplicationSettings>();
			// A null settings model, a stored "SystemDefault" or any other string goes to the last
			// branch.
			if (applicationSettings?.Theme == SettingsDisplayTheme.Light.ToString())
			{
				_settingsDisplayTheme = SettingsDisplayTheme.Light;
			}
			else if (applicationSettings?.Theme == SettingsDisplayTheme.Dark.ToString())
			{
				_settingsDisplayTheme = SettingsDisplayTheme.Dark;
			}
			else
			{
				_settingsDisplayTheme = ((!osFacilities.IsWindows10OrHigher()) ? SettingsDisplayTheme.Light : SettingsDisplayTheme.SystemDefault);
			}
			SetTheme();
			if (_osFacilities.IsWindows10OrHigher())
			{
				SystemEvents.UserPreferenceChanged += OnUserPreferencesChanged;
			}
			_logger!.Info("ThemeService initialized.");
		}

		private void SetTheme()
		{
			// An enum value outside the three named cases falls back to Light.
			Theme = SettingsDisplayTheme switch
			{
				SettingsDisplayTheme.Light => Theme.Light, 
				SettingsDisplayTheme.Dark => Theme.Dark, 
				SettingsDisplayTheme.SystemDefault => _osFacilities.WindowsTheme(), 
				_ => Theme.Light, 
			};
		}

		private void OnUserPreferencesChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			// This runs whatever SettingsDisplayTheme is, so with Light or Dark selected,
			// SystemThemeChanged is still raised with the same fixed theme.
			if (e.Category == UserPreferenceCategory.General)
			{
				SetTheme();
				SystemThemeChanged?.Invoke(Theme);
			}
		}
	}
}
