/*
 * Collects a view name, tray options and a set of named navigation parameters through chained With
 * calls, and turns them into an ITrayNotificationParameters. Each With method returns the same
 * builder. The content, button and metadata setters all store into one NavigationParameters under
 * a fixed string key, and each key may be set only once. Build comes last and requires a view name
 * and options to have been supplied.
 */
using System;
using PelvaZo.Core;
using PelvaZo.Tray;
using Prism.Regions;
using PelvaZo.Services.Dto.Models;

namespace PelvaZo.NotificationFactories;

/// <summary>
/// A stored navigation parameter cannot be removed or replaced, so building a different
/// notification needs a new builder.
/// </summary>
public class TrayNotificationParametersBuilder
{
	/// <summary>
	/// Starts empty so Build can tell that WithView was never called; an empty or null name passed
	/// to WithView fails the same check.
	/// </summary>
	private string _viewName = string.Empty;
	/// <summary>
	/// Stays null until WithTrayOptions runs; the null-forgiving initializer only quiets the
	/// nullable warning, and Build checks for null explicitly.
	/// </summary>
	private TrayNotificationOptions _options = null!;

	/// <summary>
	/// Accumulates every navigation value for the builder's lifetime and is never cleared, not even
	/// by Build.
	/// </summary>
	private readonly NavigationParameters _navigationParameters = new();

	/// <summary>
	/// These are the keys under which each value is stored in the navigation parameters; each
	/// public With method uses exactly one of them.
	/// </summary>
	private const string TELEMETRY_EVENT_PROPERTIES = "telemetryEventProperties";
	private const string HEADER = "header";
	private const string BODY = "body";
	private const string NAME = "name";
	private const string PATH = "path";
	private const string TYPE = "type";
	private const string PRIMARY_BUTTON_TEXT = "buttonTextPrimary";
	private const string PRIMARY_BUTTON_NAME = "buttonNamePrimary";
	private const string PRIMARY_BUTTON_ACTION = "buttonActionPrimary";
	private const string SECONDARY_BUTTON_TEXT = "buttonTextSecondary";
	private const string SECONDARY_BUTTON_NAME = "buttonNameSecondary";
	private const string SECONDARY_BUTTON_ACTION = "buttonActionSecondary";
	private const string TERTIARY_BUTTON_TEXT = "buttonTextTertiary";
	private const string TERTIARY_BUTTON_NAME = "buttonNameTertiary";
	private const string TERTIARY_BUTTON_ACTION = "buttonActionTertiary";
	private const string NOTIFICATION_ICON = "notificationIcon";
	private const string AUTOMATION_ID = "automationID";

	/// <summary>
	/// Checks the view name first, then the options, and throws InvalidOperationException for the
	/// first one missing. Navigation parameters are optional and may be empty. The builder is not
	/// reset, so a later Build hands over the same parameter collection again.
	/// </summary>
	public ITrayNotificationParameters Build()
	{
		if (string.IsNullOrEmpty(_viewName))
		{
			throw new InvalidOperationException("No ViewName was provided");
		}

		if (_options is null)
		{
			throw new InvalidOperationException("No TrayNotificationOptions were provided");
		}

		return new TrayNotificationParameters
		{
			ViewName = _viewName,
			NavigationParameters = _navigationParameters,
			TrayConfiguration = _options
		};
	}

	/// <summary>
	/// Unlike the navigation setters, WithView and WithTrayOptions may be called repeatedly, and
	/// the last value wins.
	/// </summary>
	public TrayNotificationParametersBuilder WithView(string viewName)
	{
		_viewName = viewName;
		return this;
	}

	public TrayNotificationParametersBuilder WithTrayOptions(TrayNotificationOptions options)
	{
		_options = options;
		return this;
	}

	public TrayNotificationParametersBuilder WithTelemetryEventProperties(AmplitudeEventProperties eventProperties)
		=> WithNavigationParameter(TELEMETRY_EVENT_PROPERTIES, eventProperties);

	public TrayNotificationParametersBuilder WithHeader(string header)
		=> WithNavigationParameter(HEADER, header);

	public TrayNotificationParametersBuilder WithBody(string body)
		=> WithNavigationParameter(BODY, body);

	/// <summary>
	/// Each of the three button slots stores its text, name and action under separate keys; the
	/// builder accepts any subset of them.
	/// </summary>
	public TrayNotificationParametersBuilder WithPrimaryButtonText(string text)
		=> WithNavigationParameter(PRIMARY_BUTTON_TEXT, text);
	public TrayNotificationParametersBuilder WithSecondaryButtonText(string text)
		=> WithNavigationParameter(SECONDARY_BUTTON_TEXT, text);
	public TrayNotificationParametersBuilder WithTertiaryButtonText(string text)
		=> WithNavigationParameter(TERTIARY_BUTTON_TEXT, text);

	public TrayNotificationParametersBuilder WithPrimaryButtonName(string name)
		=> WithNavigationParameter(PRIMARY_BUTTON_NAME, name);
	public TrayNotificationParametersBuilder WithSecondaryButtonName(string name)
		=> WithNavigationParameter(SECONDARY_BUTTON_NAME, name);
	public TrayNotificationParametersBuilder WithTertiaryButtonName(string name)
		=> WithNavigationParameter(TERTIARY_BUTTON_NAME, name);

	/// <summary>
	/// The delegate itself is stored and is not invoked here.
	/// </summary>
	public TrayNotificationParametersBuilder WithPrimaryButtonAction(Action action)
		=> WithNavigationParameter(PRIMARY_BUTTON_ACTION, action);
	public TrayNotificationParametersBuilder WithSecondaryButtonAction(Action action)
		=> WithNavigationParameter(SECONDARY_BUTTON_ACTION, action);
	public TrayNotificationParametersBuilder WithTertiaryButtonAction(Action action)
		=> WithNavigationParameter(TERTIARY_BUTTON_ACTION, action);

	public TrayNotificationParametersBuilder WithNameParameter(string name)
		=> WithNavigationParameter(NAME, name);

	public TrayNotificationParametersBuilder WithPathParameter(string path)
		=> WithNavigationParameter(PATH, path);

	public TrayNotificationParametersBuilder WithTypeParameter(string type)
		=> WithNavigationParameter(TYPE, type);

	public TrayNotificationParametersBuilder WithNotificationIcon(NotificationIcon icon)
		=> WithNavigationParameter(NOTIFICATION_ICON, icon);

	public TrayNotificationParametersBuilder WithAutomationId(string automationId)
		=> WithNavigationParameter(AUTOMATION_ID, automationId);

	/// <summary>
	/// Rejects a repeated key with ArgumentException rather than overwriting it, so a second
	/// WithHeader call throws and leaves the first header in place.
	/// </summary>
	private TrayNotificationParametersBuilder WithNavigationParameter(string key, object value)
	{
		if (_navigationParameters.ContainsKey(key))
		{
			throw new ArgumentException($"An object with the key [{key}] was already added to the navigation parameters!");
		}

		_navigationParameters.Add(key, value);

		return this;
	}
}
