using PelvaZo.Core.Extensions;
using PelvaZo.Data.Repositories;
using PelvaZo.Services.Dto;

namespace PelvaZo.Services.Notifications;

/// <summary>
/// Provides methods for managing and accessing notification suppression entries.
/// </summary>
/// <remarks>NotificationSuppressionService loads all notification suppression entries from the provided repository
/// when instantiated. This class is useful for scenarios where suppression entries must be queried and managed in
/// memory rather than through direct database access for each operation. Thread safety and consistency with the
/// underlying data source depend on the implementation of the repository.</remarks>
/// <param name="repository">The repository used to retrieve notification suppression entries. Cannot be null.</param>
public class NotificationSuppressionService(INotificationSuppressionRepository repository) : INotificationSuppressionService
{
    /// <summary>
    /// The list is loaded once at construction and afterwards only changes through this class, and
    /// a null result from the repository gives an empty list.
    /// </summary>
    private readonly IList<NotificationSuppressionApp> _applications = repository.GetAll()?.ToList() ?? new List<NotificationSuppressionApp>();

    public event Action? AppsChanged;

    /// <inheritdoc/>
    public IReadOnlyCollection<NotificationSuppressionApp> Apps => (IReadOnlyCollection<NotificationSuppressionApp>)_applications;

    /// <inheritdoc/>
    public int AppCount => _applications.Count;

    /// <inheritdoc/>
    public bool AddApp(NotificationSuppressionApp app)
    {
        // The repository is written first, and the in-memory list changes only when that write
        // succeeds, so the two stay in step.
        if (!repository.Add(app))
        {
            return false;
        }

        _applications.Add(app);
        AppsChanged?.Invoke();
        return true;
    }

    /// <inheritdoc/>
    public bool RemoveApp(int id)
    {
        if (!repository.Remove(id))
        {
            return false;
        }

        var app = _applications.FirstOrDefault(a => a.Id == id);

        if (app != null)
        {
            _applications.Remove(app);
        }

        // The event is raised after any successful repository removal, even when the id was not in
        // the memory list.
        AppsChanged?.Invoke();
        return true;
    }

    /// <inheritdoc/>
    public bool RemoveAll()
    {
        if (!repository.RemoveAll())
        {
            return false;
        }

        _applications.Clear();
        AppsChanged?.Invoke();
        return true;
    }

    /// <inheritdoc/>
    public bool IsAppInSuppressionList(string filePath, IEnumerable<NotificationType> notificationTypes)
    {
        // An empty path or an empty or null type list never counts as suppressed.
        if (string.IsNullOrWhiteSpace(filePath) || notificationTypes == null || !notificationTypes.Any())
        {
            return false;
        }

        var normalizedPath = filePath.NormalizePath();

        // An app matches only when both its normalized location matches, ignoring case, and its
        // notification type is among the requested types.
        return _applications.Any(app => string.Equals(app.Location.NormalizePath(), normalizedPath, StringComparison.OrdinalIgnoreCase) &&
                                        notificationTypes.Contains(app.NotificationType));
    }
}
