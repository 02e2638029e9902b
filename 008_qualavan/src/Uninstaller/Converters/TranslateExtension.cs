/*
 * XAML markup extension that turns a translation key into a one-way binding on
 * Translator.Instance's indexer, optionally through a converter, so the displayed text follows
 * language changes.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Uninstaller.Converters;

public class TranslateExtension : MarkupExtension
{
	[ConstructorArgument("Text")]
	public string Text { get; }

	public IValueConverter? Converter { get; set; }

	public TranslateExtension(string text)
	{
		Text = text;
	}

	public override object? ProvideValue(IServiceProvider serviceProvider)
	{
		return new Binding
		{
			Mode      = BindingMode.OneWay,
			Path      = new PropertyPath("[" + Text + "]"),
			Source    = Translator.Instance,
			Converter = Converter
		}.ProvideValue(serviceProvider);
	}
}
