/*
 * Keeps one settings record per notification type in the database, opening a fresh context for
 * each call. Reads return the first row for a type, and AddOrUpdate lets a caller-supplied
 * function derive the new settings from the current ones before saving. Configure seeds a default
 * row for one notification type, enabled only when the license has no premium features.
 */
using System;
using System.Linq;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Dto.Notifications;
using PelvaZo.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Data.Services;

public class NotificationsSettingsService : INotificationsSettingsService
{
    private readonly IDbContextFactory<AppDbContext> _dbContextFactory;
    private readonly ILicenseService _licenseService;
    private readonly ILogger<NotificationsSettingsService> _logger;

    public NotificationsSettingsService(ILicenseService licenseService, IDbContextFactory<AppDbContext> dbContextFactory, ILoggerFactory loggerFactory)
    {
        _licenseService = licenseService;
        _dbContextFactory= dbContextFactory;
        _logger = loggerFactory.CreateLogger<NotificationsSettingsService>();
    }

    public NotificationSettings? GetSettings(NotificationType notificationType)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        return dbContext.NotificationSettings.FirstOrDefault(x => x.NotificationType == notificationType);
    }
    
    /// <summary>
    /// The callback gets the stored settings, or null when the type has none, and returns the
    /// object to save; Update attaches that object so SaveChanges writes it.
    /// </summary>
    public void AddOrUpdate(NotificationType notificationType, Func<NotificationSettings?, NotificationSettings?> update)
    {
        using var dbContext = _dbContextFactory.CreateDbContext();
        var existing = dbContext.NotificationSettings.FirstOrDefault(x => x.NotificationType == notificationType);
        dbContext.Update(update.Invoke(existing));
        dbContext.SaveChanges();
    }


    public void Configure()
    {
        ConfigureSettingsForScanNewDownloads();
        _logger.LogInformation("NotificationsSettingsService configured.");
    }
    
    
    /// <summary>
    /// Inserts the row only when none exists for this type, so repeated Configure calls leave
    /// stored settings alone. The license is read only at insert time, so a later license change
    /// does not alter an existing row. The first display is due seven days from now, then every
    /// seven days.
    /// </summary>
    private void ConfigureSettingsForScanNewDownloads()
    {
        using var dbContext = _dbContextFactory.CreateDbContext();

        if (dbContext.NotificationSettings.Any(x => x.NotificationType == NotificationType.ExploitProtectionFilterAndBlobProtectionProEditionEnabled))
            return;

        dbContext.Add(new NotificationSettings
        {
            // Notification is only for the free user.
            Enabled = !_licenseService.HasPremiumFeatures,
            Interval = TimeSpan.FromDays(7),
            NextDisplayTime = DateTime.UtcNow.AddDays(7),
            NotificationType = NotificationType.ExploitProtectionFilterAndBlobProtectionProEditionEnabled
        });
        dbContext.SaveChanges();
    }
}
