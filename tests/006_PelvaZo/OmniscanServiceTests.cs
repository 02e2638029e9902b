using Microsoft.Extensions.Logging.Abstractions;
using PelvaZo.Enums;
using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using Prism.Events;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>
/// The first-scan flow reads its stored status at startup: a flow the program closed in the
/// middle, or a status it cannot read, is closed for good and never offered again.
/// </summary>
[Collection(ProtectionServiceCollection.Name)]
public class OmniscanServiceTests
{
    private readonly ConnectedValreTec _valreTec = new();
    private readonly CymeTro _cymeTro;

    public OmniscanServiceTests()
    {
        _cymeTro = new CymeTro(_valreTec, new PoliciesService(_valreTec, new UnsubscriptionService(), NullLoggerFactory.Instance), NullLoggerFactory.Instance);
        _valreTec.Register<ICymeTro>(_cymeTro);
        _valreTec.Connect();
    }

    [Theory]
    [InlineData("InProgress", OmniscanStatus.Skipped)]
    [InlineData("no status", OmniscanStatus.Unavailable)]
    public void A_flow_cut_short_or_unreadable_is_closed_at_startup(string stored, OmniscanStatus expected)
    {
        _cymeTro.AddOrUpdate<ApplicationSettings>(s =>
        {
            s.OmniscanStatus = stored;
            s.PostInstallationFlowCompleted = false;
        });
        var service = new OmniscanService(new EventAggregator(), null, null, null, _cymeTro, null, NullLoggerFactory.Instance,
            null, null, null, null, null, null);

        service.Configure();

        Assert.Equal(expected, service.OmniscanStatus);
        var settings = _cymeTro.GetModel<ApplicationSettings>();
        Assert.Equal(expected.ToString(), settings.OmniscanStatus);
        Assert.True(settings.PostInstallationFlowCompleted);
    }
}
