/*
 * Renders text assigned to RawMarkdown after rewriting it, and limits how often it reaches the
 * base viewer. The first assignment renders at once. Later ones only store the newest text and
 * start a 40 ms timer if it isn't already running, and the tick renders whatever is pending, so a
 * burst of changes becomes one render per interval. Rewriting unwraps fenced blocks labelled
 * markdown and turns underscore italics into asterisk italics.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using MdXaml;

namespace PelvaZo.Views.CustomControls;

public class CustomMarkdownScrollViewer : MarkdownScrollViewer
{
    public static readonly DependencyProperty RawMarkdownProperty =
        DependencyProperty.Register(
            nameof(RawMarkdown),
            typeof(string),
            typeof(CustomMarkdownScrollViewer),
            new PropertyMetadata("", OnRawMarkdownChanged)
        );

    public string? RawMarkdown
    {
        get => (string?)GetValue(RawMarkdownProperty);
        set => SetValue(RawMarkdownProperty, value);
    }

    private const int TIMER_INTERVAL_MS = 40;
    /// <summary>
    /// Unwraps a fenced block tagged markdown, ignoring case, and keeps only its body, so
    /// "```markdown\n# Hi\n```" becomes "# Hi". Singleline lets the body span lines, and the lazy
    /// group stops at the first closing fence.
    /// </summary>
    private static readonly Regex s_markdownBlockRegex = new(
        "```\\s*markdown\\b[^\\r\\n]*[\\r\\n]+(.*?)[\\r\\n]*```",
        RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.Compiled
    );
    /// <summary>
    /// Matches _text_ whose opening underscore follows no backslash or word character and whose
    /// closing underscore precedes no word character, with no underscore, line break or backtick
    /// inside, so "_note_" becomes "*note*" but snake_case_name is untouched.
    /// </summary>
    private static readonly Regex s_underscoreItalicsRegex = new(
        @"(?<![\\\w])_([^_\n\r`]+?)_(?!\w)",
        RegexOptions.Compiled
    );

    private DispatcherTimer _updateTimer;
    private string? _pendingMarkdown;
    private bool _hasPendingUpdate;
    private bool _hasProcessedFirstUpdate;

    public CustomMarkdownScrollViewer()
        : base()
    {
        _updateTimer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(TIMER_INTERVAL_MS) };
        _updateTimer.Tick += OnUpdateTimerTick;
    }

    /// <summary>
    /// Skipping base stops this viewer from scrolling on the wheel, and leaving the event unhandled
    /// lets it bubble to an enclosing scroller.
    /// </summary>
    protected override void OnMouseWheel(MouseWheelEventArgs e)
    {
        e.Handled = false;
    }

    private static void OnRawMarkdownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is CustomMarkdownScrollViewer viewer)
        {
            var newValue = e.NewValue as string;
            viewer._pendingMarkdown = newValue;
            viewer._hasPendingUpdate = true;

            if (!viewer._hasProcessedFirstUpdate)
            {
                viewer._hasProcessedFirstUpdate = true;
                viewer.UpdateMarkdownContent(newValue);
                viewer._hasPendingUpdate = false;
            }
            else
            {
                if (!viewer._updateTimer.IsEnabled)
                {
                    viewer._updateTimer.Start();
                }
            }
        }
    }
    private void OnUpdateTimerTick(object? sender, EventArgs e)
    {
        _updateTimer.Stop();

        if (_hasPendingUpdate)
        {
            UpdateMarkdownContent(_pendingMarkdown);
            _hasPendingUpdate = false;
        }
    }

    private void UpdateMarkdownContent(string? newValue)
    {
        // Null or empty text is skipped, so clearing RawMarkdown leaves the last rendered content
        // shown.
        if (string.IsNullOrEmpty(newValue)) return;

        string processedValue = ProcessMarkdownForCompatibility(newValue);

        Dispatcher.BeginInvoke(() =>
        {
            // SetCurrentValue sets the value without replacing any binding on Markdown.
            SetCurrentValue(MarkdownProperty, processedValue);
        }, DispatcherPriority.Background);
    }

    private string ProcessMarkdownForCompatibility(string content)
    {
        if (string.IsNullOrEmpty(content)) return content;

        content = RemoveMarkdownCodeBlocks(content);
        content = ConvertUnderscoreItalicsToAsterisk(content);

        return content;
    }

    private string RemoveMarkdownCodeBlocks(string content)
    {
        if (string.IsNullOrEmpty(content)) return content;

        return s_markdownBlockRegex.Replace(content, "$1");
    }

    private string ConvertUnderscoreItalicsToAsterisk(string content)
    {
        if (string.IsNullOrEmpty(content)) return content;

        return s_underscoreItalicsRegex.Replace(content, "*$1*");
    }

    protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
    {
        // Base size handling is queued at background priority instead of running inside the size
        // change.
        Dispatcher.BeginInvoke(
            new Action(() => base.OnRenderSizeChanged(sizeInfo)),
            DispatcherPriority.Background);
    }
}
