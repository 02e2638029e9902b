/*
 * View model for a single WindowsScript, shown as either a toggle or a dropdown. Its displayed
 * state always comes from registry reads, never from what the user picked. Setting Checked or
 * DropdownIndex stores nothing. It runs the script through the script service and, on success,
 * logs an analytics event and shows the spinner. After the spinner delay, it re-reads the registry
 * on the UI dispatcher, raises the change notification and, when the script needs it, shows a
 * restart dialog.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using PelvaZo.Core.Enums;
using PelvaZo.Services;
using PelvaZo.Services.Dto.Models;
using PelvaZo.Services.Interfaces;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Services.Dialogs;

namespace PelvaZo.ViewModels;

public class ScriptViewModel : BindableBase
{
    private DelegateCommand<string>? _runScriptCommand;
    private bool _checked;
    private bool _showSpinner;
    private int _dropdownIndex;
    /// <summary>
    /// Seconds the spinner stays visible before the registry is read again.
    /// </summary>
    private const int SPINNER_DISPLAY_TIME = 3;
    private readonly IWindowsScriptService _windowsScriptService;
    private readonly IRegistryService _registryService;
    private readonly IDialogService _dialogService;
    private readonly IAmplitudeService _amplitudeService;
    private ObservableCollection<string> _dropdownItems = [];

    public ScriptViewModel(
        WindowsScript script,
        IWindowsScriptService windowsScriptService,
        IRegistryService registryService,
        IDialogService dialogService,
        IAmplitudeService amplitudeService)
    {
        _windowsScriptService = windowsScriptService;
        _registryService = registryService;
        _dialogService = dialogService;
        _amplitudeService = amplitudeService;
        Script = script;
        // Passing true also fills DropdownItems for dropdown scripts; later refreshes pass false
        // and only update the selected index.
        SetControlState(true);
    }

    public WindowsScript Script { get; init; }

    public UIActionControlType ControlType
    {
        get
        {
            return Script.UIControl;
        }
    }

    public string? Title
    {
        get
        {
            return TranslationService.GetValue(Script.Key + "Title");
        }
    }

    public string? Description
    {
        get
        {
            // The sentinel "STRING-NOT-ADDED" is turned into null so a missing description can be
            // hidden; the lookup runs twice.
            return TranslationService.GetValue(Script.Key + "Description") == "STRING-NOT-ADDED" ? null : TranslationService.GetValue(Script.Key + "Description");
        }
    }

    public bool Checked
    {
        get => _checked;
        // The setter never assigns _checked or raises a notification; the value changes only when
        // SetToggleState runs after the spinner.
        set
        {
            RunScript(value);
        }
    }

    public bool ShowSpinner
    {
        get => _showSpinner;
        set => SetProperty(ref _showSpinner, value);
    }

    public int DropdownIndex
    {
        get => _dropdownIndex;
        set
        {
            // As with Checked, the index is not stored here; SetDropdownIndex updates it after the
            // spinner.
            RunDropdownScript(value);
        }
    }

    public ObservableCollection<string> DropdownItems
    {
        get => _dropdownItems;
        set => SetProperty(ref _dropdownItems, value);
    }

    public DelegateCommand<string> RunScriptCommand => _runScriptCommand ??= new DelegateCommand<string>(OnRunScriptCommand);

    /// <summary>
    /// The automation id is ignored; the command always runs the script in its enabled form.
    /// </summary>
    private void OnRunScriptCommand(string automationId)
    {
        RunScript(true);
    }

    private void RunScript(bool enable)
    {
        // A toggle passes 1 or 0 as the script argument; the event and spinner happen only when
        // the service returns true.
        if (_windowsScriptService.RunScript(Script, enable ? 1 : 0))
        {
            _amplitudeService.AddEvent("Apply SystemTweak", new AmplitudeEventProperties
            {
                Type = Script.Key,
                Action = enable ? "Enable" : "Disable"
            });
            SetSpinner();
        }
    }

    private void RunDropdownScript(int index)
    {
        // SetDropdownIndex uses -1 to mean no match, and ElementAt would throw on it.
        if (index == -1)
        {
            return;
        }

        // The position is taken from enumerating DropdownPayloads, the same order SetDropdownState
        // used to build DropdownItems; the script receives the payload's Ordinal, not the
        // position.
        var dropdownItem = Script.DropdownPayloads.ElementAt(index);
        if (_windowsScriptService.RunScript(Script, dropdownItem.Value.Ordinal))
        {
            _amplitudeService.AddEvent("Apply SystemTweak", new AmplitudeEventProperties
            {
                Type = Script.Key,
                Action = dropdownItem.Key
            });
            SetSpinner();
        }
    }

    private void SetSpinner()
    {
        ShowSpinner = true;

        // The continuation runs off the UI thread, so state changes are marshalled through the
        // dispatcher; each call starts its own delay.
        Task.Delay(TimeSpan.FromSeconds(SPINNER_DISPLAY_TIME)).ContinueWith(_ =>
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                SetControlState(false);
                ShowSpinner = false;
                if (Script.RequiresRestart)
                {
                    ShowRestartDialog();
                }
            }));
        });
    }

    private void SetControlState(bool initialize)
    {
        switch (ControlType)
        {
            case UIActionControlType.Toggle:
                SetToggleState();
                break;
            case UIActionControlType.Dropdown:
            {
                if (initialize)
                {
                    SetDropdownState();
                }
                else
                {
                    SetDropdownIndex();
                }

                break;
            }
        }
    }

    private void SetToggleState()
    {
        foreach (var registryCheck in Script.ApplicableRegistryChecks)
        {
            var registryKeyPath = registryCheck.Key;

            // Splits at the last backslash: "A\B\Name" gives key "A\B\" (trailing backslash kept)
            // and property "Name"; with no backslash the key is empty and the property is the
            // whole string.
            var knownFolderPath = registryKeyPath[..(registryKeyPath.LastIndexOf("\\") + 1)];

            var propertyName = registryKeyPath[(registryKeyPath.LastIndexOf("\\") + 1)..];

            // An empty expected value counts as unchecked when the key does not exist.
            if (string.IsNullOrEmpty(registryCheck.Value) && !_registryService.RegistrySubKeyExists(knownFolderPath))
            {
                _checked = false;
                RaisePropertyChanged(nameof(Checked));
                return;
            }

            var registryValue = _registryService.GetValue(knownFolderPath, propertyName);

            // Any mismatch makes the toggle unchecked; every check must match, so an empty check
            // list leaves it checked.
            if (registryValue?.ToString() != registryCheck.Value)
            {
                _checked = false;
                RaisePropertyChanged(nameof(Checked));
                return;
            }
        }

        _checked = true;
        RaisePropertyChanged(nameof(Checked));
    }

    private void SetDropdownState()
    {
        // Items are the payloads' display strings in dictionary order, matching the order
        // RunDropdownScript indexes into.
        DropdownItems = new ObservableCollection<string>(Script.DropdownPayloads.Values.Select(payload => payload.DisplayString));
        SetDropdownIndex();
    }

    private void SetDropdownIndex()
    {
        // Stays -1 when no payload has all its checks matching.
        _dropdownIndex = -1;
        foreach (var dropdownPayload in Script.DropdownPayloads.Values)
        {
            var index = true;
            // A payload with no checks matches at once.
            foreach (var registryCheck in dropdownPayload.ApplicableRegistryChecks)
            {
                var registryKeyPath = registryCheck.Key;
                var knownFolderPath = registryKeyPath[..(registryKeyPath.LastIndexOf("\\") + 1)];

                var propertyName = registryKeyPath[(registryKeyPath.LastIndexOf("\\") + 1)..];

                var registryValue = _registryService.GetValue(knownFolderPath, propertyName);

                if (registryValue?.ToString() != registryCheck.Value)
                {
                    index = false;
                    break;
                }
            }

            if (index)
            {
                // Ordinals are treated as 1-based: Ordinal 3 selects position 2, which lines up
                // with DropdownItems only if ordinals follow enumeration order.
                _dropdownIndex = dropdownPayload.Ordinal - 1;
                break;
            }
        }

        // Raised directly on the field so the setter, which would run the script, is bypassed.
        RaisePropertyChanged(nameof(DropdownIndex));
    }

    private void ShowRestartDialog()
    {
        var parameters = new DialogParameters
        {
            { "title", TranslationService.GetValue("ComputerRestartRequiredTitle")! },
            { "header", TranslationService.GetValue("ComputerRestartRequiredTitle")! },
            { "body", TranslationService.GetValue("ComputerRestartRequiredDescription")! },
            { "buttonTextPrimary", TranslationService.GetValue("Ok")! },
            { "buttonResultPrimary", ButtonResult.OK },
            { "showSecondaryButton", false },
            { "width", 560 },
            { "automationID", "dialogComputerRestartRequired" }
        };

        // The result is ignored; title and header share the same translation key.
        _dialogService.ShowDialog("SimpleDialog", parameters, _ => { });
    }
}
