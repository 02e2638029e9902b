using System;
using System.Security;
using PelvaZo.Services;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace PelvaZo.ViewModels.Dialogs;

/// <summary>
/// Asks for the Tamper Protection password. The dialog closes with OK only when the service
/// accepts the password and unlocks; a wrong password keeps it open with an error, and Cancel
/// closes it with Cancel, which the callers treat as still locked.
/// </summary>
public class TamperProtectionPasswordDialogViewModel : BindableBase, IDialogAware
{
    private readonly ITamperProtectionService _tamperProtectionService;
    private string _errorText;

    public TamperProtectionPasswordDialogViewModel(ITamperProtectionService tamperProtectionService)
    {
        _tamperProtectionService = tamperProtectionService;
        CancelCommand = new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.Cancel)));
    }

    public event Action<IDialogResult> RequestClose;

    public DelegateCommand CancelCommand { get; }

    public string Title => TranslationService.GetValue("EnterYourPassword");
    public string Description => TranslationService.GetValue("TamperEnterPasswordDescr");
    public string ForgotText => TranslationService.GetValue("TamperPasswordForgot");

    public string ErrorText
    {
        get => _errorText;
        private set => SetProperty(ref _errorText, value);
    }

    /// <summary>
    /// Tries the password; the view hands it over from its PasswordBox.
    /// </summary>
    public void Submit(SecureString password)
    {
        if (password != null && _tamperProtectionService.Unlock(password))
        {
            ErrorText = null;
            RequestClose?.Invoke(new DialogResult(ButtonResult.OK));
            return;
        }

        ErrorText = TranslationService.GetValue("TamperProtectionWrongPass");
    }

    public bool CanCloseDialog() => true;

    public void OnDialogClosed()
    {
    }

    public void OnDialogOpened(IDialogParameters parameters)
    {
    }
}
