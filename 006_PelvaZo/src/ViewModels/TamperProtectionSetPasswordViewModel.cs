using System.Security;
using PelvaZo.Core.Extensions;
using PelvaZo.Events;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Events;
using Prism.Mvvm;
using Prism.Regions;

namespace PelvaZo.ViewModels;

/// <summary>
/// The tamper protection password step: the password and its confirmation must match, hold 1 to 256
/// characters and may not start or end with whitespace. A password that passes is set, and TamperProtectionPasswordSetEvent
/// lets the tamper protection screen apply the chosen areas.
/// </summary>
public class TamperProtectionSetPasswordViewModel : BindableBase, IRegionMemberLifetime
{
    private const int MaxPasswordLength = 256;

    private readonly IEventAggregator _eventAggregator;
    private readonly ITamperProtectionService _tamperProtectionService;
    private DelegateCommand _closeCommand;
    private string _errorText;

    public TamperProtectionSetPasswordViewModel(IEventAggregator eventAggregator, ITamperProtectionService tamperProtectionService)
    {
        _eventAggregator = eventAggregator;
        _tamperProtectionService = tamperProtectionService;
    }

    public DelegateCommand CloseCommand => _closeCommand ??= new DelegateCommand(() => _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish());

    public string Title => TranslationService.GetValue("TPSetPasswordTitle");
    public string Description => TranslationService.GetValue("TamperPasswordBoxDescr");
    public string ConfirmText => TranslationService.GetValue("ConfirmPassword");

    public string ErrorText
    {
        get => _errorText;
        private set => SetProperty(ref _errorText, value);
    }

    public bool KeepAlive => false;

    /// <summary>
    /// The view hands both entries over from its password boxes.
    /// </summary>
    public void Submit(SecureString password, SecureString confirmation)
    {
        var text = password.ToUnsecureString();
        if (text != confirmation.ToUnsecureString())
        {
            ErrorText = TranslationService.GetValue("PasswordsDoNotMatch");
            return;
        }

        if (text.Length == 0 || text.Length > MaxPasswordLength)
        {
            ErrorText = TranslationService.GetValue("TamperPasswordBoxDescr");
            return;
        }

        if (text.Trim() != text)
        {
            ErrorText = TranslationService.GetValue("PasswordsWhitespacesError");
            return;
        }

        ErrorText = null;
        _tamperProtectionService.SetPassword(password);
        _eventAggregator.GetEvent<CloseSecondaryModalEvent>().Publish();
        _eventAggregator.GetEvent<TamperProtectionPasswordSetEvent>().Publish();
    }
}
