using PelvaZo.Services.Dto;

namespace PelvaZo.Models.NotificationModels;

/// <summary>
/// A row of the "suppress notifications by app" list.
/// </summary>
public class NotificationSuppressionAppModel
{
    public NotificationSuppressionAppModel(NotificationSuppressionApp app)
    {
        Id = app.Id;
        Application = app.Application;
        Location = app.Location;
    }

    public int Id { get; }
    public string Application { get; }
    public string Location { get; }
}
