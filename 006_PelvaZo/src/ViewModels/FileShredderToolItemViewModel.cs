/*
 * Describes the file shredder tile on the tools page and mirrors the shredder service's status.
 * The starting status is copied in the constructor, and the service's change event keeps it in
 * step afterwards, raising a property change for the binding. The subscription keeps this object
 * reachable from the service, so Dispose must be called when the tile goes away to stop the
 * updates.
 */
using System;
using PelvaZo.Services;
using PelvaZo.Services.Enums.FileShredder;
using Prism.Commands;
using Prism.Mvvm;

namespace PelvaZo.ViewModels;

/// <summary>
/// The file shredder's tile on the tools page. Besides the tile texts it shows the shredder's
/// current status, which it follows until it is disposed.
/// </summary>
public class FileShredderToolItemViewModel : BindableBase, IToolItemViewModel
{
    private readonly IFileShredderService _fileShredderService;
    private ShredderStatus _shredderStatus;

    public FileShredderToolItemViewModel(IFileShredderService fileShredderService)
    {
        _fileShredderService = fileShredderService;
        // Read before subscribing, so the property holds a value even if the status never changes.
        _shredderStatus = fileShredderService.ShredderStatus;
        _fileShredderService.ShredderStatusChanged += OnShredderStatusChanged;
    }

    /// <summary>
    /// The default texts are looked up once, when the object is built; an object initializer can
    /// replace them.
    /// </summary>
    public string Name { get; init; } = TranslationService.GetValue("FileShredder");
    public string Description { get; init; } = TranslationService.GetValue("FileShredderDescription");
    public string TooltipText { get; init; }
    public string ButtonAutomationId { get; init; }
    public string TitleAutomationId { get; init; }
    public string DescriptionAutomationId { get; init; }
    public string ImageKey { get; init; } = "MB5.Image.Tools.FileShredder";
    public string DisabledImageKey { get; init; }
    public bool IsEnabled { get; init; }
    public DelegateCommand<string> Command { get; init; }

    public ShredderStatus ShredderStatus
    {
        get => _shredderStatus;
        private set => SetProperty(ref _shredderStatus, value);
    }

    private void OnShredderStatusChanged(ShredderStatus status) => ShredderStatus = status;

    public void Dispose()
    {
        _fileShredderService.ShredderStatusChanged -= OnShredderStatusChanged;
    }
}
