using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Web;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Ioc;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The upgrade dialog's Buy opens the cart in the browser (the desktop's opener, here one of the test's own on the
/// PATH that writes down the address it is given), with the licence's installation token encrypted under the
/// environment's key.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class UpgradeToPremiumTests : ProtectionServiceTest
{
    [Fact]
    public void Buy_opens_the_cart_url_with_the_encrypted_installation_token()
    {
        var container = AppContainer.Create(_valreTec, _unsubscription);
        var dialog = container.Resolve<UpgradeToPremiumViewModel>();
        var license = container.Resolve<ILicenseService>();
        _valreTec.Connect();
        var url = Browser.Opened(() => dialog.BuyCommand.Execute("buy"));
        Assert.StartsWith(container.Resolve<IEnvironmentService>().BuyAppUrl, url.AbsoluteUri);
        string token = HttpUtility.ParseQueryString(url.Query)["x-token_secret"].Replace('-', '+').Replace('_', '/');
        using var aes = Aes.Create();
        aes.Key = SHA256.HashData(Convert.FromBase64String(container.Resolve<IEnvironmentService>().InstallationTokenKey));
        var json = aes.DecryptCbc(Convert.FromBase64String(token.PadRight((token.Length + 3) / 4 * 4, '=')), Encoding.UTF8.GetBytes("1234567890123456"));
        Assert.Equal(license.InstallationToken, JsonDocument.Parse(json).RootElement.GetProperty("installation_token").GetString());
    }
}
