using PelvaZo.Events;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;

namespace PelvaZo.ViewModels;

/// <summary>
/// The device summary modal (the automation's device information): the licence's seats with this
/// computer's, as My Subscription shows them, and Close.
/// </summary>
public class DeviceSummaryViewModel : SubscriptionSeatsViewModel
{
    private readonly IEventAggregator _eventAggregator;
    private DelegateCommand<string> _closeCommand;

    public DeviceSummaryViewModel(ILicenseService licenseService, IEventAggregator eventAggregator) : base(licenseService)
    {
        _eventAggregator = eventAggregator;
    }

    public DelegateCommand<string> CloseCommand => _closeCommand ??= new DelegateCommand<string>(_ => _eventAggregator.GetEvent<ClosePrimaryModalEvent>().Publish());
}
