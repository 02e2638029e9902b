/*
 * Opens a Prism dialog from string-keyed parameters and closes it with a chosen ButtonResult. The
 * opener fills IDialogParameters with the Params keys. OnDialogOpened copies them into bindable
 * properties and the two button results. PrimaryCommand and SecondaryCommand raise RequestClose
 * with those results, and the dialog service, which subscribes to RequestClose, closes the window.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace Draberia.UI.Controls.Dialogs;

/// <summary>
/// Keys of the parameters a simple dialog is opened with.
/// </summary>
public static class Params
{
    public const string Title = "title";
    public const string Header = "header";
    public const string Body = "body";
    public const string ButtonTextPrimary = "buttonTextPrimary";
    public const string ButtonResultPrimary = "buttonResultPrimary";
    public const string ShowSecondaryButton = "showSecondaryButton";
    public const string Height = "height";
    public const string Width = "width";
    public const string AutomationID = "automationID";

    // The protect-application screen's navigation keys, as the protected applications list passes them.
    public const string ProtectedApplication = "protectedApplication";
    public const string UserApplications = "userApplications";
    public const string DefaultApplications = "defaultApplications";
    public const string HiddenApplications = "hiddenApplications";
    public const string EditMode = "editMode";
}

/// <summary>
/// A message with a header, a body and one or two buttons; each button closes the dialog with
/// the result it was given.
/// </summary>
public class SimpleDialogViewModel : BindableBase, IDialogAware
{
    /// <summary>
    /// These keys are not in Params, so a caller sets the secondary text and result with these
    /// literal strings.
    /// </summary>
    private const string ButtonTextSecondaryKey = "buttonTextSecondary";
    private const string ButtonResultSecondaryKey = "buttonResultSecondary";

    private string _title;
    private string _header;
    private string _body;
    private string _buttonTextPrimary;
    private string _buttonTextSecondary;
    private bool _showSecondaryButton;
    /// <summary>
    /// NaN leaves the view to size itself; WPF treats a NaN Height or Width as automatic.
    /// </summary>
    private double _height = double.NaN;
    private double _width = double.NaN;
    private string _automationId;
    /// <summary>
    /// Without a result parameter, the primary button gives OK and the secondary button gives
    /// Cancel.
    /// </summary>
    private ButtonResult _buttonResultPrimary = ButtonResult.OK;
    private ButtonResult _buttonResultSecondary = ButtonResult.Cancel;

    public SimpleDialogViewModel()
    {
        // The lambdas read the fields when the button is pressed, so results set in OnDialogOpened
        // after construction still apply.
        PrimaryCommand = new DelegateCommand(() => Close(_buttonResultPrimary));
        SecondaryCommand = new DelegateCommand(() => Close(_buttonResultSecondary));
    }

    public event Action<IDialogResult> RequestClose;

    public DelegateCommand PrimaryCommand { get; }

    public DelegateCommand SecondaryCommand { get; }

    public string Title { get => _title; private set => SetProperty(ref _title, value); }

    public string Header { get => _header; private set => SetProperty(ref _header, value); }

    public string Body { get => _body; private set => SetProperty(ref _body, value); }

    public string ButtonTextPrimary { get => _buttonTextPrimary; private set => SetProperty(ref _buttonTextPrimary, value); }

    public string ButtonTextSecondary { get => _buttonTextSecondary; private set => SetProperty(ref _buttonTextSecondary, value); }

    public bool ShowSecondaryButton { get => _showSecondaryButton; private set => SetProperty(ref _showSecondaryButton, value); }

    public double Height { get => _height; private set => SetProperty(ref _height, value); }

    public double Width { get => _width; private set => SetProperty(ref _width, value); }

    public string AutomationID { get => _automationId; private set => SetProperty(ref _automationId, value); }

    public bool CanCloseDialog() => true;

    public void OnDialogClosed()
    {
    }

    /// <summary>
    /// The secondary button shows when asked for, or else when it has a text.
    /// </summary>
    public void OnDialogOpened(IDialogParameters parameters)
    {
        // Prism's GetValue gives the type's default for a missing key, so absent texts stay null.
        Title = parameters.GetValue<string>(Params.Title);
        Header = parameters.GetValue<string>(Params.Header);
        Body = parameters.GetValue<string>(Params.Body);
        ButtonTextPrimary = parameters.GetValue<string>(Params.ButtonTextPrimary);
        ButtonTextSecondary = parameters.GetValue<string>(ButtonTextSecondaryKey);
        // An explicit flag wins over the text. With no flag and a secondary text of "Cancel", the
        // button shows. With the flag set to false, it stays hidden whatever the text.
        ShowSecondaryButton = parameters.ContainsKey(Params.ShowSecondaryButton)
            ? parameters.GetValue<bool>(Params.ShowSecondaryButton)
            : !string.IsNullOrEmpty(ButtonTextSecondary);
        AutomationID = parameters.GetValue<string>(Params.AutomationID);
        if (parameters.ContainsKey(Params.Height))
        {
            // The value is read as object and converted, so an int 400 or a double 400.0 both give
            // 400.0.
            Height = Convert.ToDouble(parameters.GetValue<object>(Params.Height));
        }
        if (parameters.ContainsKey(Params.Width))
        {
            Width = Convert.ToDouble(parameters.GetValue<object>(Params.Width));
        }
        // The ContainsKey check keeps the OK default, which GetValue's default for a missing key
        // would otherwise overwrite.
        if (parameters.ContainsKey(Params.ButtonResultPrimary))
        {
            _buttonResultPrimary = parameters.GetValue<ButtonResult>(Params.ButtonResultPrimary);
        }
        if (parameters.ContainsKey(ButtonResultSecondaryKey))
        {
            _buttonResultSecondary = parameters.GetValue<ButtonResult>(ButtonResultSecondaryKey);
        }
    }

    /// <summary>
    /// With no subscriber the button press does nothing.
    /// </summary>
    private void Close(ButtonResult result) => RequestClose?.Invoke(new DialogResult(result));
}
