using System.Globalization;
using System.Windows;
using qualavan.Services;
using qualavan.ViewModels;
using qualavan.Views;

namespace qualavan;

/// <summary>
/// Reads the licence and picks the language before the first screen builds its texts and keys.
/// </summary>
public partial class App : Application
{
    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        LicenseService.Current.Initialize();
        // The service matches a partial code, so "de" from de-AT picks "de-DE".
        TranslationService.LanguageCode = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;

        MainWindow = new MainWindow { DataContext = new MainViewModel() };
        MainWindow.Show();
    }
}
