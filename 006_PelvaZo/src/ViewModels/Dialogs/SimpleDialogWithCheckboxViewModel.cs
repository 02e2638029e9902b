/*
 * Fills its texts from the dialog parameters when opened, and reports which button closed it
 * together with the check box value. The texts are plain properties set once in OnDialogOpened,
 * and a single notification tells the bindings to reread all of them. Both commands share Close,
 * which raises RequestClose with Yes or No and a parameter holding IsChecked.
 */
using System;
using Draberia.UI.Controls.Dialogs;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace PelvaZo.ViewModels.Dialogs;

/// <summary>
/// A two-button dialog with a check box ("don't remind me again"). The primary button closes it
/// with Yes, the secondary one with No; either way the result carries the box's state under
/// "checkboxResult".
/// </summary>
public class SimpleDialogWithCheckboxViewModel : BindableBase, IDialogAware
{
    /// <summary>
    /// Keys shared with callers: CheckboxText names the label in the opening parameters, and
    /// CheckboxResult names the flag in the close result.
    /// </summary>
    public const string CheckboxText = "checkboxText";
    public const string CheckboxResult = "checkboxResult";

    private bool _isChecked;

    public SimpleDialogWithCheckboxViewModel()
    {
        PrimaryCommand = new DelegateCommand(() => Close(ButtonResult.Yes));
        SecondaryCommand = new DelegateCommand(() => Close(ButtonResult.No));
    }

    public event Action<IDialogResult> RequestClose;

    public DelegateCommand PrimaryCommand { get; }
    public DelegateCommand SecondaryCommand { get; }

    public string Title { get; private set; }
    public string Header { get; private set; }
    public string Body { get; private set; }
    public string ButtonTextPrimary { get; private set; }
    public string ButtonTextSecondary { get; private set; }
    public string CheckboxLabel { get; private set; }
    public string AutomationID { get; private set; }

    public bool IsChecked
    {
        get => _isChecked;
        set => SetProperty(ref _isChecked, value);
    }

    public bool CanCloseDialog() => true;

    public void OnDialogClosed()
    {
    }

    public void OnDialogOpened(IDialogParameters parameters)
    {
        Title = parameters.GetValue<string>(Params.Title);
        Header = parameters.GetValue<string>(Params.Header);
        Body = parameters.GetValue<string>(Params.Body);
        ButtonTextPrimary = parameters.GetValue<string>(Params.ButtonTextPrimary);
        // Unlike the other texts, the secondary button's key is a literal, so callers must pass
        // exactly "buttonTextSecondary".
        ButtonTextSecondary = parameters.GetValue<string>("buttonTextSecondary");
        CheckboxLabel = parameters.GetValue<string>(CheckboxText);
        AutomationID = parameters.GetValue<string>(Params.AutomationID);
        // An empty property name tells WPF bindings that every property may have changed, which
        // refreshes all the private-set texts, since they raise nothing on assignment.
        RaisePropertyChanged(string.Empty);
    }

    /// <summary>
    /// IsChecked is read at the moment of closing. If nothing has subscribed to RequestClose yet,
    /// the ?. makes the call do nothing.
    /// </summary>
    private void Close(ButtonResult result) =>
        RequestClose?.Invoke(new DialogResult(result, new DialogParameters { { CheckboxResult, IsChecked } }));
}
