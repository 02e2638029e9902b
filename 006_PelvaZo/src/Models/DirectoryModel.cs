using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Prism.Mvvm;

namespace PelvaZo.Models;

/// <summary>
/// A folder of the custom scan tree. Subfolders are read one level ahead of what is open, a drive's
/// when its node is made and a folder's when its parent is expanded, so a folder that has subfolders
/// shows it can be expanded; they are also read when a checked folder below has to be shown.
/// Checking a folder checks the subfolders it has read; the selection is the topmost checked folders.
/// </summary>
public class DirectoryModel : BindableBase
{
    private readonly bool _showHiddenFiles;
    private bool _isChecked;
    private bool _isExpanded;
    private bool _childrenLoaded;

    public DirectoryModel(bool isRoot, bool showHiddenFiles)
    {
        IsRoot = isRoot;
        _showHiddenFiles = showHiddenFiles;
    }

    public bool IsRoot { get; }

    public string Name { get; set; }

    public string DirectoryPath { get; set; }

    public ObservableCollection<DirectoryModel> Children { get; } = new();

    public bool IsChecked
    {
        get => _isChecked;
        set
        {
            if (SetProperty(ref _isChecked, value))
            {
                foreach (var child in Children)
                {
                    child.IsChecked = value;
                }
            }
        }
    }

    public bool IsExpanded
    {
        get => _isExpanded;
        set
        {
            if (SetProperty(ref _isExpanded, value) && value)
            {
                LoadChildren();
                foreach (var child in Children)
                {
                    child.LoadChildren();
                }
            }
        }
    }

    /// <summary>
    /// Checks the listed folders that lie in this folder, reading the subfolders on the way.
    /// </summary>
    public void AddCheckedFolders(List<string> folders)
    {
        if (folders.Any(folder => IsSamePath(folder, DirectoryPath)))
        {
            IsChecked = true;
            return;
        }

        var below = folders.Where(folder => IsBelow(folder, DirectoryPath)).ToList();
        if (below.Count == 0)
        {
            return;
        }

        LoadChildren();
        foreach (var child in Children)
        {
            child.AddCheckedFolders(below);
        }
    }

    /// <summary>
    /// The checked folders of this subtree; a checked folder stands for everything under it.
    /// </summary>
    public List<string> GetSelectedFolders()
    {
        if (IsChecked)
        {
            return new List<string> { DirectoryPath };
        }

        return Children.SelectMany(child => child.GetSelectedFolders()).ToList();
    }

    /// <summary>
    /// Reads the folder's subfolders, once.
    /// </summary>
    public void LoadChildren()
    {
        if (_childrenLoaded)
        {
            return;
        }

        _childrenLoaded = true;
        try
        {
            foreach (var directory in new DirectoryInfo(DirectoryPath).GetDirectories())
            {
                if (!_showHiddenFiles && directory.Attributes.HasFlag(FileAttributes.Hidden))
                {
                    continue;
                }

                Children.Add(new DirectoryModel(false, _showHiddenFiles)
                {
                    Name = directory.Name,
                    DirectoryPath = directory.FullName,
                    IsChecked = IsChecked
                });
            }
        }
        catch (Exception ex) when (ex is UnauthorizedAccessException or IOException)
        {
            // Folders that cannot be listed show no subfolders.
        }
    }

    private static bool IsSamePath(string a, string b) =>
        string.Equals(Path.TrimEndingDirectorySeparator(a), Path.TrimEndingDirectorySeparator(b), StringComparison.OrdinalIgnoreCase);

    private static bool IsBelow(string path, string folder)
    {
        // A drive root (C:\, /) already ends in its separator.
        var prefix = Path.EndsInDirectorySeparator(folder) ? folder : folder + Path.DirectorySeparatorChar;
        return path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase);
    }
}
