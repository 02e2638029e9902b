/*
 * Reads setting overrides from the OverridableSettings table, where each row holds a type, an
 * enabled flag and its value as text. Each getter opens its own context, takes the first row of
 * its type and parses the text into a SettingsOverrideEntry. When the row is missing or its text
 * does not parse, it falls back to a disabled entry.
 */
using eOverridableSetting = PelvaZo.Services.Enums.OverridableSettingsType;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Enums;
using PelvaZo.Services.Interfaces;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace PelvaZo.Data.Services
{
    public class SettingsOverrideService : ISettingsOverrideService
    {
        private readonly IDbContextFactory<AppDbContext> _dbContextFactory;

        public SettingsOverrideService(IDbContextFactory<AppDbContext> dbContextFactory)
        {
            _dbContextFactory = dbContextFactory;
        }

        public PelvaZo.Services.Dto.SettingsOverrideEntry<bool> GetSystemIdle()
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                var entry = context.OverridableSettings.FirstOrDefault(item => item.Type == eOverridableSetting.SystemIdle);

                // A missing row and unparsable text are handled the same way: the override is
                // reported as disabled, with Value false.
                if (entry == null || !bool.TryParse(entry.Value, out var value))
                {
                    return new SettingsOverrideEntry<bool>
                    {
                        Enabled = false,
                        Value = false
                    };
                }
                return new SettingsOverrideEntry<bool>
                {
                    Enabled = entry.Enabled,
                    Value = value
                };
            }
        }

        public PelvaZo.Services.Dto.SettingsOverrideEntry<FeatureStatus> GetScanNewDownloads()
        {
            using (var context = _dbContextFactory.CreateDbContext())
            {
                var entry = context.OverridableSettings.FirstOrDefault(item => item.Type == eOverridableSetting.ScanNewDownloads);

                // The parse is case-sensitive, so the text must match a FeatureStatus name or be a
                // number. Otherwise the fallback is a disabled override whose Value is ENABLED.
                if (entry == null || !Enum.TryParse(entry.Value, out FeatureStatus value))
                {
                    return new SettingsOverrideEntry<FeatureStatus>
                    {
                        Enabled = false,
                        Value = FeatureStatus.ENABLED
                    };
                }
                return new SettingsOverrideEntry<FeatureStatus>
                {
                    Enabled = entry.Enabled,
                    Value = value
                };
            }
        }
    }
}
