/*
 * Backs a Help page. Its commands either close the primary modal through the event aggregator or
 * open fixed guide, support, tool and blog web pages through the OS facilities. Arrival and
 * departure are each reported to the telemetry service, so every visit produces a pair of show and
 * close events.
 */
using PelvaZo.Core.Interfaces;
using PelvaZo.Events;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class HelpViewModel : BindableBase, INavigationAware
{
    private DelegateCommand<string> _closeCommand;
    private DelegateCommand<string> _userGuideCommand;
    private DelegateCommand<string> _supportCommand;
    private DelegateCommand<string> _supportToolCommand;
    private DelegateCommand<string> _labsCommand;

    private readonly IEventAggregator _eventAggregator;
    private readonly IOSFacilities _osFacilities;
    private readonly IAmplitudeService _amplitudeService;

    public HelpViewModel(IEventAggregator eventAggregator, IOSFacilities osFacilities, IAmplitudeService amplitudeService)
    {
        _eventAggregator = eventAggregator;
        _osFacilities = osFacilities;
        _amplitudeService = amplitudeService;
    }

    /// <summary>
    /// Records "Show Help" each time navigation lands here. OnNavigatedFrom sends the matching
    /// close event.
    /// </summary>
    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Show Help");
    }

    /// <summary>
    /// Returning true lets Prism reuse an existing instance on repeated navigation.
    /// </summary>
    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
        _amplitudeService.AddEvent("Close Help");
    }

    /// <summary>
    /// Each command is built once on first access and then reused from its backing field.
    /// </summary>
    public DelegateCommand<string> CloseCommand =>
        _closeCommand ?? (_closeCommand = new DelegateCommand<string>(OnCloseCommand));

    public DelegateCommand<string> UserGuideCommand =>
        _userGuideCommand ?? (_userGuideCommand = new DelegateCommand<string>(OnUserGuideCommand));

    public DelegateCommand<string> SupportCommand =>
        _supportCommand ?? (_supportCommand = new DelegateCommand<string>(OnSupportCommand));

    public DelegateCommand<string> SupportToolCommand =>
        _supportToolCommand ?? (_supportToolCommand = new DelegateCommand<string>(OnSupportToolCommand));

    public DelegateCommand<string> LabsCommand =>
        _labsCommand ?? (_labsCommand = new DelegateCommand<string>(OnLabsCommand));

    /// <summary>
    /// Closing is delegated: publishing ClosePrimaryModalEvent lets the modal host remove this
    /// page.
    /// </summary>
    private void OnCloseCommand(string automationId)
    {
        _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish();
    }

    /// <summary>
    /// Each link handler builds a Uri from a constant string and hands it to the OS facilities to
    /// open outside the app.
    /// </summary>
    private void OnUserGuideCommand(string automationId)
    {
        _osFacilities.OpenUrl(new Uri("https://links.draberia.com/mb5pcguide"));
    }

    private void OnSupportCommand(string automationId)
    {
        _osFacilities.OpenUrl(new Uri("https://links.draberia.com//windows/support/mb5w_desktop_security"));
    }

    private void OnSupportToolCommand(string automationId)
    {
        _osFacilities.OpenUrl(new Uri("https://ark.fenbebex.com/mbst/latest"));
    }

    private void OnLabsCommand(string automationId)
    {
        _osFacilities.OpenUrl(new Uri("https://www.draberia.com/blog"));
    }
}
