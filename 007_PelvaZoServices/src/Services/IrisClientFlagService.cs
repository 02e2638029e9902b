/*
 * Keeps a merged map of client and built-in flag names to variant strings, read from the
 * IrisSettings model, and raises ActiveFlagsChanged whenever a reload actually changes that map.
 * Configure subscribes to settings changes first. It then reconciles the stored built-in flags
 * against _builtInFlags and loads the current settings. Later IrisSettings changes reload the map,
 * and GetClientFlagVariantValues turns it into TestVariant values on demand.
 */
using System.Collections.Generic;
using System.Linq;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Helpers;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.Iris;
using PelvaZo.Services.Iris.Enums;
using PelvaZo.Services.Iris.Models;
using Microsoft.Extensions.Logging;

namespace PelvaZo.Services.Services;

public class IrisClientFlagService : IIrisClientFlagService
{
    /// <summary>
    /// Built-in flag definitions with variant ranges; the reconciliation treats their keys as the
    /// set of built-in flags that should exist in the stored settings.
    /// </summary>
    private readonly Dictionary<string, BuiltInFlag> _builtInFlags = [];
    private readonly ICymeTro _cymeTro;
    private readonly IRandomNumberGeneratorService _randomNumberGeneratorService;
    private readonly ILogger<IrisClientFlagService> _logger;
    /// <summary>
    /// Replaced as a whole on each load and never edited in place.
    /// </summary>
    private Dictionary<string, string> _clientFlags = [];

    public IrisClientFlagService(
        ICymeTro cymeTro,
        IRandomNumberGeneratorService randomNumberGeneratorService,
        IUnsubscriptionService unsubscriptionService,
        ILoggerFactory loggerFactory)
    {
        _cymeTro = cymeTro;
        _randomNumberGeneratorService = randomNumberGeneratorService;
        _logger = loggerFactory.CreateLogger<IrisClientFlagService>();
        // Only the callback is handed to the unsubscription service; the service itself is not
        // stored.
        unsubscriptionService.RegisterForUnsubscription("IrisClientFlagService", UnsubscribeViewModels);
    }
    public event Action? ActiveFlagsChanged;
    public void Configure()
    {
        // Subscribing before the reconciliation and the first load means any later IrisSettings
        // change reloads the flags.
        _cymeTro.SettingsChanged += OnSettingsChanged;

        UpdateBuiltInFlags();

        // Loaded directly so the map is filled even when no settings-changed event arrives.
        LoadClientFlags(_cymeTro.GetModel<IrisSettings>());
        _logger.LogInformation("IrisClientFlagService configured.");
    }

    //Creates a dictinary that pairs the current flag name with it's assigned value
    public Dictionary<string, TestVariant> GetClientFlagVariantValues()
    {
        var values = new Dictionary<string, TestVariant>();
        // Iterates a copy of the map, and values whose conversion gives Invalid are skipped, so
        // the result can have fewer entries than the stored flags.
        foreach (var clientFlags in _clientFlags.ToDictionary(cf => cf.Key, cf => cf.Value))
        {
            var variantEnumValue = CommonIrisMethods.ConvertVariantStringToEnum(clientFlags.Value);
            if (variantEnumValue != TestVariant.Invalid)
                values.Add(clientFlags.Key, variantEnumValue);
        }
        return values;
    }
    private void LoadClientFlags(IrisSettings irisSettings)
    {
        var clientFlags = new Dictionary<string, string>();
        foreach(var (key, clientFlag) in irisSettings.ClientFlags)
        {
            clientFlags.Add(key, clientFlag.Value);
        }
        foreach(var (key, builtInFlag) in irisSettings.BuiltInFlags)
        {
            // Dictionary.Add throws ArgumentException if a name appears in both ClientFlags and
            // BuiltInFlags, so the two sets must not share keys.
            clientFlags.Add(key, builtInFlag.Value);
        }
        // The previous map is copied before the swap so the comparison below still sees the old
        // values.
        var oldClientFlags = new Dictionary<string, string>(_clientFlags);
        _clientFlags = clientFlags;
        // The event fires only on a real difference; for example, old {a:"A"} and new {a:"B"} have
        // equal counts but a changed value, so it fires.
        if (FlagsHaveChanged(oldClientFlags, clientFlags))
        {
            ActiveFlagsChanged?.Invoke();
        }
    }
    private void OnSettingsChanged(ICymeTroModel model, SettingId settingId)
    {
        // Other setting ids, or a model of another type, are ignored.
        if (settingId == SettingId.IrisSettings && model is IrisSettings irisSettings)
        {
            LoadClientFlags(irisSettings);
        }
    }

    // Compares the current list of flags to the ones in the Model. Adds or Removes flags as neccesary.
    private void UpdateBuiltInFlags()
    {
        var currentFlagsInConfig = _cymeTro.GetModel<IrisSettings>().BuiltInFlags;
        var currentActiveFlagNames = _builtInFlags.Select(x => x.Key);
        // If it's in the new list but doesn't exist in the config, we need to add it later with a new value (we have to coordinate with UI and add it to JSON config))
        var flagNamesToAdd = _builtInFlags.Where(x => !currentFlagsInConfig.ContainsKey(x.Key)).Select(x => x.Key);
        // Materialized here so each missing flag draws one cohort number, even though
        // flagNamesToAdd is lazy and is enumerated again below.
        var flagNamesAndCohortValues = flagNamesToAdd.Select(x => new Tuple<string, int>(x, _randomNumberGeneratorService.GenerateCohortNumber()))
            .ToDictionary(pair => pair.Item1, pair => pair.Item2);
        // If it's in the config but not the new list we need to remove it as it no longer matters
        var flagNamesToRemove = currentFlagsInConfig.Where(x => !currentActiveFlagNames.Contains(x.Key)).Select(x => x.Key);

        // Each missing flag gets a stored value taken from the variant whose range holds its
        // cohort number.
        var flagsToAdd = _builtInFlags.Where(x => flagNamesToAdd.Contains(x.Key))
            .Select(builtInFlagToAdd => MapToSettingBuiltInFlag(builtInFlagToAdd.Key, builtInFlagToAdd.Value, flagNamesAndCohortValues[builtInFlagToAdd.Key]))
            .ToDictionary(pair => pair.Item1, pair => pair.Item2);

        _cymeTro.AddOrUpdate((IrisSettings irisSettings) =>
        {
            // Keeps the stored flags that are not marked for removal and appends the newly mapped
            // ones, then rebuilds the dictionary.
            irisSettings.BuiltInFlags = irisSettings.BuiltInFlags.Where(x => !flagNamesToRemove.Contains(x.Key))
                                                    .Concat(flagsToAdd)
                                                    .ToDictionary(pair => pair.Key, pair => pair.Value);
        });
    }

    private Tuple<string, SettingBuiltInFlag> MapToSettingBuiltInFlag(string flagName, BuiltInFlag flag, int cohortValue)
    {
        // Ranges are inclusive at both ends: with ranges 0–49 and 50–99, cohort 73 picks the
        // second. First throws InvalidOperationException if no range contains the cohort.
        var variantInfo = flag.Variants.First(x => cohortValue >= x.VariantMin && cohortValue <= x.VariantMax);
        var settingFlag = new SettingBuiltInFlag { Value = CommonIrisMethods.ConvertVariantEnumToString(variantInfo.VariantValue) };
        return new Tuple<string, SettingBuiltInFlag>(flagName, settingFlag);
    }

    /// <summary>
    /// Unsubscribes any event consumers that are using this object.
    /// </summary>
    private void UnsubscribeViewModels()
    {
        ServiceEventUnsubscriptionHelpers.UnsubscribeViewModels(ActiveFlagsChanged, del => ActiveFlagsChanged -= del, null);
    }
    private bool FlagsHaveChanged(Dictionary<string, string> oldFlags, Dictionary<string, string> newFlags)
    {
        // Unequal counts already mean a change, without checking the entries.
        if (oldFlags.Count != newFlags.Count)
        {
            return true;
        }

        // With equal counts, any new key that is missing from the old map or maps to a different
        // string counts as a change.
        return newFlags.Any(kvp => !oldFlags.TryGetValue(kvp.Key, out string? value) || value != kvp.Value);
    }
}
