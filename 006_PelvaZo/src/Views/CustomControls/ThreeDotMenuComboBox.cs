/*
 * A ComboBox styled as a three-dot menu that opens with Enter or Space and closes again when Enter
 * or Space is pressed inside its popup. The constructor applies the style resource and the
 * translated accessibility texts and builds a single key handler. Opening the drop-down attaches
 * that handler to the template's popup, and closing removes it.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using PelvaZo.Services;

namespace PelvaZo.Views.CustomControls;

public class ThreeDotMenuComboBox : ComboBox
{
    /// <summary>
    /// The delegate is kept in a field so that the same instance can be removed in
    /// OnDropDownClosed.
    /// </summary>
    private readonly KeyEventHandler _popupKeyDownHandler;
    private Popup _popup;

    public ThreeDotMenuComboBox()
    {
        SetResourceReference(StyleProperty, (object) "MB5.ComboBox.IconDots");
        AutomationProperties.SetHelpText(this, TranslationService.GetValue("OpenSelectionHelpText"));
        AutomationProperties.SetName(this, TranslationService.GetValue("MoreOptions"));

        _popupKeyDownHandler = (_, e) =>
        {
	        if (e.Key is Key.Enter or Key.Space)
		        IsDropDownOpen = false;
        };
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
	    // While the list is closed, Enter or Space opens it and the key is marked handled; the
	    // base handler still runs afterwards.
	    if (e.Key is Key.Enter or Key.Space && !IsDropDownOpen)
	    {
		    IsDropDownOpen = true;
		    e.Handled = true;
	    }
        
	    base.OnPreviewKeyDown(e);
    }

    protected override void OnDropDownOpened(EventArgs e)
    {
        base.OnDropDownOpened(e);

        // The popup is looked up once, on the first open, and then cached; the template part must
        // be named "Popup".
        _popup ??= GetTemplateChild("Popup") as Popup;
        if (_popup == null) 
            return;
        // Passing true means the handler also receives key presses that elements inside the popup
        // have already handled.
        _popup.AddHandler(KeyDownEvent, _popupKeyDownHandler, true);
    }

    protected override void OnDropDownClosed(EventArgs e)
    {
        base.OnDropDownClosed(e);
        _popup?.RemoveHandler(KeyDownEvent, _popupKeyDownHandler);
    }
}
