using PelvaZo.Services;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Tests.Services;
using PelvaZo.ViewModels;
using Prism.Ioc;
using Xunit;

namespace PelvaZo.Tests.PelvaZo;

/// <summary>The Tools' system tweaks page, its warning already accepted (the registry held in memory: no registry here).</summary>
[Collection(ProtectionServiceCollection.Name)]
public sealed class SystemTweaksPageTests : ProtectionServiceTest
{
    [Fact]
    public void The_page_lists_the_categories_the_scripts_use_by_their_names_and_opens_on_the_first()
    {
        TranslationService.LanguageCode = "en-US";
        var container = AppContainer.Create(_valreTec, _unsubscription);
        container.RegisterInstance(Fake.Of<IAmplitudeService>((_, _) => null));
        container.RegisterInstance<IRegistryService>(new InMemoryRegistry());
        _valreTec.Connect();
        container.Resolve<ICymeTro>().AddOrUpdate<ToolsSettings>(settings => settings.SystemTweaksWarningAccepted = true);
        var page = container.Resolve<SystemTweaksViewModel>();

        page.OnNavigatedTo(null);

        Assert.Equal(["Gaming", "Explorer", "Maintenance", "Tracking", "Utility"], page.CategoryCollection.Select(category => category.CategoryText));
        Assert.All(page.CategoryCollection, category => Assert.NotEmpty(category.Scripts));
        // Every row shows a title of its own (the restore-point tool's was missing).
        Assert.DoesNotContain(page.CategoryCollection.SelectMany(category => category.Scripts), script => script.Title == "STRING-NOT-ADDED");
        Assert.Same(page.CategoryCollection[0], page.CurrentCategory);
    }
}
