// Stand-in for MdXaml's MarkdownScrollViewer: shows its Markdown text as a flow document (parsed and built by Markdig.Wpf).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("https://github.com/whistyun/MdXaml", "MdXaml")]

namespace MdXaml;

/// <summary>A scroll viewer whose document is rendered from the <see cref="Markdown"/> text.</summary>
public class MarkdownScrollViewer : FlowDocumentScrollViewer
{
    public static readonly DependencyProperty MarkdownProperty = DependencyProperty.Register(
        nameof(Markdown), typeof(string), typeof(MarkdownScrollViewer), new PropertyMetadata(null, OnMarkdownChanged));

    public string Markdown
    {
        get => (string)GetValue(MarkdownProperty);
        set => SetValue(MarkdownProperty, value);
    }

    private static void OnMarkdownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) =>
        ((MarkdownScrollViewer)d).Document = Markdig.Wpf.Markdown.ToFlowDocument((string)e.NewValue ?? string.Empty);
}
