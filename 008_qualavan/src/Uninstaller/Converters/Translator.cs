/*
 * Singleton WPF binding source that exposes TranslationService.GetValue through a string indexer
 * and, on each language change, raises PropertyChanged for "Item[]" so every indexer binding
 * re-reads its text.
 */
using qualavan.Services;
using System;
using System.ComponentModel;

namespace Uninstaller.Converters;

public class Translator : INotifyPropertyChanged
{
	public static Translator Instance { get; } = new Translator();

	private Translator()
	{
		TranslationService.LanguageCodeChanged += TranslationService_LanguageCodeChanged;
	}

	private void TranslationService_LanguageCodeChanged(object? sender, EventArgs e)
	{
		Instance.Invalidate();
	}

	public string? this[string? text] => TranslationService.GetValue(text!);

	public event PropertyChangedEventHandler? PropertyChanged;

	public void Invalidate()
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item[]"));
	}
}
