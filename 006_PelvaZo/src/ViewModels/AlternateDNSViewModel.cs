/*
 * Edits an alternate DNS server address in the secondary modal. The current value arrives as the
 * Ip navigation parameter and is checked through IDataErrorInfo as the user types. On save it is
 * normalized and written to the VPN service's DNSServerOverride, and then the modal is closed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using PelvaZo.Core.Events;
using PelvaZo.Core.Extensions;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

public class AlternateDNSViewModel(IEventAggregator eventAggregator, IVPNService vpnService) : BindableBase, INavigationAware, IRegionMemberLifetime, IDataErrorInfo
{
    private DelegateCommand _cancelCommand;
    private DelegateCommand _saveCommand;
    private string _ip;
    private bool _isValidIp;


    public DelegateCommand CancelCommand => _cancelCommand ??= new(OnCancelCommand);
    public DelegateCommand SaveCommand => _saveCommand ??= new DelegateCommand(OnSaveCommand)
        .ObservesCanExecute(() => IsValidIp);

    public string Ip
    {
        get => _ip;
        set => SetProperty(ref _ip, value);
    }

    public bool IsValidIp
    {
        get => _isValidIp;
        set => SetProperty(ref _isValidIp, value);
    }

    public string Error => null;

    /// <summary>
    /// Validation runs in this indexer. It writes the field directly and bypasses SetProperty, so
    /// no PropertyChanged fires for IsValidIp and ObservesCanExecute never sees the change; the
    /// explicit RaiseCanExecuteChanged is what enables or disables Save. Empty input produces no
    /// error text.
    /// </summary>
    public string this[string propertyName]
    {
        get
        {
            if (propertyName == nameof(Ip))
            {
                _isValidIp = Ip.IsValidIp(false, false);
                //manually re evaluate command execution
                _saveCommand?.RaiseCanExecuteChanged();
                if (!_isValidIp && !string.IsNullOrEmpty(Ip))
                    // translate
                    return TranslationService.GetValue("InvalidIPv4");
            }
            return null;
        }
    }

    public bool KeepAlive => false;

    public void OnNavigatedTo(NavigationContext navigationContext)
    {
        // A missing context, parameter collection or key leaves Ip null.
        Ip = navigationContext?.Parameters?.GetValue<string>(nameof(Ip));
    }

    public bool IsNavigationTarget(NavigationContext navigationContext)
    {
        return true;
    }

    public void OnNavigatedFrom(NavigationContext navigationContext)
    {
    }

    private void OnCancelCommand()
    {
        eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }

    private void OnSaveCommand()
    {
        if (!string.IsNullOrEmpty(Ip))
        {
            // fix formatting and allow numbers with leading zeros
            Ip = string.Join(".", Ip.Split('.').Select(x => int.Parse(x).ToString()));

            vpnService.DNSServerOverride = Ip;
        }

        eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
    }
}
