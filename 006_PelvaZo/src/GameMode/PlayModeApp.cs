using PelvaZo.Services;
using Prism.Mvvm;

namespace PelvaZo.GameMode;

/// <summary>
/// One row of the play mode list: an application that turns play mode on while it runs.
/// </summary>
public class PlayModeApp : BindableBase
{
    private string _application;
    private string _fileName;

    public PlayModeApp(GameModeApp app)
    {
        Id = app.Id;
        _application = app.DisplayName;
        _fileName = app.FileName;
    }

    public string Id { get; }

    public string Application
    {
        get => _application;
        set => SetProperty(ref _application, value);
    }

    public string FileName
    {
        get => _fileName;
        set => SetProperty(ref _fileName, value);
    }
}
