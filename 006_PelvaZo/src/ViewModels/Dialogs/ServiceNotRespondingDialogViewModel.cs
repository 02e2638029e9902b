using System;
using PelvaZo.Services;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace PelvaZo.ViewModels.Dialogs;

/// <summary>
/// Tells the user that the protection service does not answer. "isStandalone" says the dialog is
/// shown on its own, without the main window.
/// </summary>
public class ServiceNotRespondingDialogViewModel : BindableBase, IDialogAware
{
    public ServiceNotRespondingDialogViewModel()
    {
        OkCommand = new DelegateCommand(() => RequestClose?.Invoke(new DialogResult(ButtonResult.OK)));
    }

    public event Action<IDialogResult> RequestClose;

    public DelegateCommand OkCommand { get; }

    public string Title => TranslationService.GetValue("DraberiaNotResponding");
    public string Body => TranslationService.GetValue("VpnServiceErrorBody");
    public string OkText => TranslationService.GetValue("Ok");

    public bool IsStandalone { get; private set; }

    public bool CanCloseDialog() => true;

    public void OnDialogClosed()
    {
    }

    public void OnDialogOpened(IDialogParameters parameters)
    {
        IsStandalone = parameters?.GetValue<bool>("isStandalone") ?? false;
        RaisePropertyChanged(nameof(IsStandalone));
    }
}
