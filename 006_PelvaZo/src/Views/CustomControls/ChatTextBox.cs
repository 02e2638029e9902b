/*
 * A TextBox for chat input that turns clipboard pastes of files and images into file paths handed
 * to a bound command, and handles text pastes itself. Ctrl+V in OnPreviewKeyDown and the Paste
 * item of the rebuilt context menu, through PasteFromClipboardCommand, both call
 * TryPasteFromClipboard. That method tries the file drop list, then an image, then text, and stops
 * at the first one that is handled. A pasted image is saved as a PNG in the temp folder so the
 * command receives a path, the same as a file paste. Of the other dependency properties, this
 * class reads only PasteFilesCommand; the rest are values for the template and bindings.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using PelvaZo.Services;
using PelvaZo.ViewModels.ScamGuard;

namespace PelvaZo.Views.CustomControls
{
    public class ChatTextBox : TextBox
    {
        /// <summary>
        /// This static routed command is bound per instance in the constructor, so each box runs
        /// its own paste handlers.
        /// </summary>
        public static readonly RoutedCommand PasteFromClipboardCommand = new RoutedCommand("PasteFromClipboard", typeof(ChatTextBox));

        static ChatTextBox()
        {
            // This makes WPF look up a default style keyed by ChatTextBox instead of reusing the
            // TextBox style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ChatTextBox), new FrameworkPropertyMetadata(typeof(ChatTextBox)));
        }

        public ChatTextBox()
        {
            // CanPasteFromClipboard sets whether the command is enabled, and OnPasteFromClipboard
            // runs the paste.
            CommandBindings.Add(
                new CommandBinding(
                    PasteFromClipboardCommand,
                    OnPasteFromClipboard,
                    CanPasteFromClipboard));
        }

        public static readonly DependencyProperty PlaceholderTextProperty =
            DependencyProperty.Register(
                nameof(PlaceholderText), 
                typeof(string), 
                typeof(ChatTextBox),
                new PropertyMetadata(string.Empty)
            );

        public string PlaceholderText
        {
            get => (string)GetValue(PlaceholderTextProperty);
            set => SetValue(PlaceholderTextProperty, value);
        } 

        public static readonly DependencyProperty AttachCommandProperty = 
            DependencyProperty.Register(
                nameof(AttachCommand),
                typeof(ICommand),
                typeof(ChatTextBox)
            );

        public ICommand AttachCommand
        {
            get => (ICommand)GetValue(AttachCommandProperty);
            set => SetValue(AttachCommandProperty, value);
        }

        public static readonly DependencyProperty SendCommandProperty = 
            DependencyProperty.Register(
                nameof(SendCommand),
                typeof(ICommand),
                typeof(ChatTextBox)
            );

        public ICommand SendCommand
        {
            get => (ICommand)GetValue(SendCommandProperty);
            set => SetValue(SendCommandProperty, value);
        }

        public static readonly DependencyProperty StopCommandProperty = 
            DependencyProperty.Register(
                nameof(StopCommand),
                typeof(ICommand),
                typeof(ChatTextBox)
            );

        public ICommand StopCommand
        {
            get => (ICommand)GetValue(StopCommandProperty);
            set => SetValue(StopCommandProperty, value);
        }

        public static readonly DependencyProperty IsStreamingProperty = 
            DependencyProperty.Register(
                nameof(IsStreaming),
                typeof(bool),
                typeof(ChatTextBox),
                new PropertyMetadata(false)
            );

        public bool IsStreaming
        {
            get => (bool)GetValue(IsStreamingProperty);
            set => SetValue(IsStreamingProperty, value);
        }

        /// <summary>
        /// No default is registered, so this is null until set; this class never reads it.
        /// </summary>
        public static readonly DependencyProperty AttachedFilesProperty =
            DependencyProperty.Register(
                nameof(AttachedFiles),
                typeof(ObservableCollection<AttachedFileViewModel>),
                typeof(ChatTextBox)
            );

        public ObservableCollection<AttachedFileViewModel> AttachedFiles
        {
            get => (ObservableCollection<AttachedFileViewModel>)GetValue(AttachedFilesProperty);
            set => SetValue(AttachedFilesProperty, value);
        }

        public static readonly DependencyProperty RemoveFileCommandProperty = 
            DependencyProperty.Register(
                nameof(RemoveFileCommand),
                typeof(ICommand),
                typeof(ChatTextBox)
            );

        public ICommand RemoveFileCommand
        {
            get => (ICommand)GetValue(RemoveFileCommandProperty);
            set => SetValue(RemoveFileCommandProperty, value);
        }

        public static readonly DependencyProperty IsDragOverProperty = 
            DependencyProperty.Register(
                nameof(IsDragOver),
                typeof(bool),
                typeof(ChatTextBox),
                new PropertyMetadata(false)
            );

        public bool IsDragOver
        {
            get => (bool)GetValue(IsDragOverProperty);
            set => SetValue(IsDragOverProperty, value);
        }

        /// <summary>
        /// The value is only stored here; TryPasteFromClipboard applies no extension filtering.
        /// </summary>
        public static readonly DependencyProperty AllowedFileExtensionsProperty =
            DependencyProperty.Register(
                nameof(AllowedFileExtensions),
                typeof(string),
                typeof(ChatTextBox),
                new PropertyMetadata(string.Empty)
            );

        public string AllowedFileExtensions
        {
            get => (string)GetValue(AllowedFileExtensionsProperty);
            set => SetValue(AllowedFileExtensionsProperty, value);
        }

        /// <summary>
        /// This command receives a string[] of file paths for both pasted files and a saved
        /// clipboard image. If it is null or refuses, the paste falls through to the next clipboard
        /// format.
        /// </summary>
        public static readonly DependencyProperty PasteFilesCommandProperty =
            DependencyProperty.Register(
                nameof(PasteFilesCommand),
                typeof(ICommand),
                typeof(ChatTextBox)
            );

        public ICommand PasteFilesCommand
        {
            get => (ICommand)GetValue(PasteFilesCommandProperty);
            set => SetValue(PasteFilesCommandProperty, value);
        }

        protected override void OnContextMenuOpening(ContextMenuEventArgs e)
        {
            // The menu is rebuilt on every opening, so its enabled state and Cut/Copy items match
            // the clipboard and selection at that moment.
            var contextMenu = new ContextMenu();
            contextMenu.Items.Add(new ContextMenuItem
            {
                Header = TranslationService.GetValue("Paste"),
                Command = PasteFromClipboardCommand,
                IsEnabled = Clipboard.ContainsFileDropList() || Clipboard.ContainsImage() || Clipboard.ContainsText()
            });

            // Each insert goes at index 0, so inserting in reverse gives the final order Cut,
            // Copy, separator, Paste.
            if (!string.IsNullOrEmpty(this.SelectedText))
            {
                contextMenu.Items.Insert(0, new Separator());
                contextMenu.Items.Insert(0, new ContextMenuItem
                {
                    Header = TranslationService.GetValue("Copy"),
                    Command = ApplicationCommands.Copy
                });

                contextMenu.Items.Insert(0, new ContextMenuItem
                {
                    Header = TranslationService.GetValue("Cut"),
                    Command = ApplicationCommands.Cut
                });
            }

            // The menu is assigned before calling the base, so this freshly built menu is the one
            // that opens.
            ContextMenu = contextMenu;
            base.OnContextMenuOpening(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // The mask test also matches Ctrl+Shift+V. If nothing is handled, the key falls
            // through to the base TextBox handling.
            if (e.Key == Key.V && (Keyboard.Modifiers & ModifierKeys.Control) == ModifierKeys.Control)
            {
                if (TryPasteFromClipboard())
                {
                    // Marking the event handled keeps the TextBox's built-in paste from inserting
                    // the content a second time.
                    e.Handled = true;
                    return;
                }
            }

            base.OnPreviewKeyDown(e);
        }

        private void CanPasteFromClipboard(object sender, CanExecuteRoutedEventArgs e)
        {
            // This uses the same test as the Paste item's IsEnabled in the context menu.
            e.CanExecute = Clipboard.ContainsFileDropList() || Clipboard.ContainsImage() || Clipboard.ContainsText();
        }

        private void OnPasteFromClipboard(object sender, ExecutedRoutedEventArgs e)
        {
            // The result is discarded here; unlike Ctrl+V, the command path has no fallback to the
            // built-in paste.
            TryPasteFromClipboard();
        }

        private bool TryPasteFromClipboard()
        {
            if (Clipboard.ContainsFileDropList())
            {
                StringCollection pastedFiles = Clipboard.GetFileDropList();
                if (pastedFiles?.Count > 0)
                {
                    string[] paths = pastedFiles.Cast<string>().ToArray();
                    // If the command is missing or returns false from CanExecute, the image and
                    // text checks still run against the same clipboard.
                    if (PasteFilesCommand?.CanExecute(paths) == true)
                    {
                        PasteFilesCommand.Execute(paths);
                        return true;
                    }
                }
            }

            if (Clipboard.ContainsImage())
            {
                try
                {
                    var image = Clipboard.GetImage();
                    if (image != null)
                    {
                        // The name uses local time to the second, so two pastes within one second
                        // share a path, and FileMode.Create overwrites the earlier file.
                        string fileName = $"Clipboard_Image_{System.DateTime.Now:yyyyMMdd_HHmmss}.png";
                        string tempPath = Path.Combine(Path.GetTempPath(), fileName);

                        // The using block closes the stream before the path is passed on, so the
                        // command gets a fully written file.
                        using (var fileStream = new FileStream(tempPath, FileMode.Create))
                        {
                            PngBitmapEncoder encoder = new PngBitmapEncoder();
                            encoder.Frames.Add(BitmapFrame.Create(image));
                            encoder.Save(fileStream);
                        }

                        string[] paths = new[] { tempPath };
                        // If the command refuses, the temp file stays on disk and the text check
                        // runs next.
                        if (PasteFilesCommand?.CanExecute(paths) == true)
                        {
                            PasteFilesCommand.Execute(paths);
                            return true;
                        }
                    }
                }
                catch (System.Exception)
                {
                    // Clipboard access/save errors can occur transiently when clipboard is used by another process.
                    return false;
                }
            }

            if (Clipboard.ContainsText())
            {
                try
                {
                    string text = Clipboard.GetText();
                    // Null, empty or whitespace-only text is not inserted, and the method returns
                    // false, so Ctrl+V then reaches the base handler.
                    if (!string.IsNullOrWhiteSpace(text))
                    {
                        int selectionStart = SelectionStart;
                        int selectionLength = SelectionLength;
                        string current = Text ?? string.Empty;
                        // For example, with Text "hello world", SelectionStart 6, SelectionLength
                        // 5 and clipboard text "there", the result is "hello there" with the caret
                        // at 11.
                        string updated = current.Remove(selectionStart, selectionLength)
                            .Insert(selectionStart, text);

                        // Assigning Text replaces the whole content, so the caret position is
                        // restored afterward from the saved start plus the inserted length.
                        Text = updated;
                        SelectionStart = selectionStart + text.Length;
                        SelectionLength = 0;
                        return true;
                    }
                }
                catch (System.Exception)
                {
                    // Clipboard access errors can occur transiently when clipboard is used by another process.
                    return false;
                }
            }

            return false;
        }

        private class ContextMenuItem : MenuItem
        {
            public ContextMenuItem()
            {
                // Implicit styles match the exact type only, so this subclass picks up the app's
                // MenuItem style by referencing it with the MenuItem type as the key.
                SetResourceReference(StyleProperty, typeof(MenuItem));
            }
        }
    }
}
