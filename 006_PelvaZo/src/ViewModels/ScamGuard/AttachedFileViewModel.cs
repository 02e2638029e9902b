using System.IO;

namespace PelvaZo.ViewModels.ScamGuard;

/// <summary>
/// A file attached to the ScamGuard message being written, shown under the chat box until it is
/// sent or removed.
/// </summary>
public class AttachedFileViewModel
{
    public AttachedFileViewModel(string filePath)
    {
        FilePath = filePath;
    }

    public string FilePath { get; }

    public string FileName => Path.GetFileName(FilePath);
}
