/*
 * Keeps one in-memory settings model per SettingId and persists each one through the policies
 * service as a JSON array that holds a single object, under a key built from the model type's
 * name. Nothing is loaded until a service context for the policies controller is announced. The
 * first such announcement takes one of three paths: migrate MB4 client config, write defaults, or
 * load each stored MB5 model with a per-model fallback to defaults. After that, callers read
 * models with GetModel and change them with AddOrUpdate, which saves the model and raises
 * SettingsChanged. ModelTypeInfos is the registry of allowed model types, and any type missing
 * from it is rejected.
 */
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization.Metadata;
using PelvaZo.Core.Enums;
using Draberia.Protection.Interop;
using PelvaZo.Core;
using PelvaZo.Services.Dto;
using PelvaZo.Services.Interfaces;
using PelvaZo.Services.SerializerContexts.Settings;
using Microsoft.Extensions.Logging;
using PelvaZo.Core.Models;
using PelvaZo.Core.SecurityAdvisorEnums;
using PelvaZo.Core.Utils;
using System.Text.Json.Serialization;

namespace PelvaZo.Services;
public class CymeTro : ICymeTro
{
    private readonly IPoliciesService _policiesService;
    private readonly ILogger _logger;
    /// <summary>
    /// Cache filled during initialization and by GetOrCreateModel; GetModel reads only from here,
    /// so before initialization it returns default.
    /// </summary>
    private readonly Dictionary<SettingId, ICymeTroModel> _models = new();
    /// <summary>
    /// Set at the end of a successful Initialize so that later policies contexts neither reload nor
    /// re-migrate.
    /// </summary>
    private bool _firstInitializationComplete;

    public CymeTro(IValreTec valreTec, IPoliciesService policiesService, ILoggerFactory loggerFactory)
    {
        _policiesService = policiesService;
        _logger = loggerFactory.CreateLogger<CymeTro>();

        // This subscription is the only trigger for loading settings; the constructor itself reads
        // no stored data.
        valreTec.NewServiceContextCreated += OnNewServiceContextCreated;
    }

    #region Public API
    /// <summary>
    /// Raised after each save made through AddOrUpdate and after each default model is written.
    /// </summary>
    public event Action<ICymeTroModel, SettingId>? SettingsChanged;

    /// <inheritdoc/>
    public void AddOrUpdate<TModel>(Action<TModel> function) where TModel : ICymeTroModel, new()
    {
        // If the type has no cached model yet, a default instance is created and cached before the
        // callback runs. The model is then mutated in place, persisted, and only afterwards
        // announced, so handlers always observe saved state.
        var settingId = GetSettingIdOrFail(typeof(TModel));
        var model = (TModel)GetOrCreateModel(settingId);

        function.Invoke(model);
        SaveModel(settingId, model);
        SettingsChanged?.Invoke(model, settingId);
    }

    /// <inheritdoc/>
    public TModel? GetModel<TModel>() where TModel : ICymeTroModel
    {
        var settingId = GetSettingIdOrFail(typeof(TModel));
        // The cast relies on s_settingIdsByType mapping each id to exactly the type stored under
        // it.
        return _models.TryGetValue(settingId, out var model) ? (TModel)model : default;
    }
    #endregion

    #region Load/Init
    private void OnNewServiceContextCreated(DryIoc.IResolverContext _, _ControllerId controllerId)
    {
        if (controllerId != _ControllerId.CID_Policies)
        {
            // Settings are loaded once the policies context exists; other contexts are ignored
            return;
        }

        try
        {
            if (!_firstInitializationComplete)
            {
                Initialize();
            }
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Failed to initialize application settings.");
            // Rethrowing skips the success log below and passes the failure on to whoever raised
            // the context event.
            throw;
        }

        _logger.Info($"{nameof(CymeTro)} initialized.");
    }

    /// <summary>
    /// Source-generated JSON metadata per setting. It decides which models are loaded or defaulted,
    /// how each is serialized, the storage key (via Type.Name), and the type-to-id reverse lookup.
    /// A new model type needs an entry here before AddOrUpdate or GetModel will accept it.
    /// </summary>
    internal static IReadOnlyDictionary<SettingId, JsonTypeInfo> ModelTypeInfos { get; } = new Dictionary<SettingId, JsonTypeInfo>
    {
        {SettingId.ApplicationSettings, CymeTroJsonContext.Default.ApplicationSettings},
        {SettingId.ScanSettings, CymeTroJsonContext.Default.ScanSettings},
        {SettingId.SecurityAdvisorSettings, CymeTroJsonContext.Default.SecurityAdvisorSettings},
        {SettingId.IrisSettings, CymeTroJsonContext.Default.IrisSettings},
        {SettingId.NotificationsSettings, CymeTroJsonContext.Default.NotificationsSettings},
        {SettingId.DCountInfo, CymeTroJsonContext.Default.DCountInfo},
        {SettingId.WhatsNewSettings, CymeTroJsonContext.Default.WhatsNewSettings},
        {SettingId.StatisticalTelemetrySettings, CymeTroJsonContext.Default.StatisticalTelemetrySettings},
        {SettingId.ToolsSettings, CymeTroJsonContext.Default.ToolsSettings},
        {SettingId.SpotlightSettings, CymeTroJsonContext.Default.SpotlightSettings},
        {SettingId.LicenseTelemetrySettings, CymeTroJsonContext.Default.LicenseTelemetrySettings},
        {SettingId.HolocronServiceSettings, CymeTroJsonContext.Default.HolocronServiceSettings},
        {SettingId.TelemetrySettings, CymeTroJsonContext.Default.TelemetrySettings},
        {SettingId.AmplitudeClientFlagSettings, CymeTroJsonContext.Default.AmplitudeClientFlagSettings},
    };

    /// <summary>
    /// Reverse index of ModelTypeInfos; ToDictionary throws during type initialization if two ids
    /// ever share one type.
    /// </summary>
    private static readonly Dictionary<Type, SettingId> s_settingIdsByType = ModelTypeInfos.ToDictionary(entry => entry.Value.Type, entry => entry.Key);

    private void Initialize()
    {
        var mb4Config = _policiesService.LoadClientData(CommonStrings.MB4SettingsClientID);
        // Only the ApplicationSettings key is probed to decide whether MB5 data exists; the other
        // models are checked one by one in LoadModels.
        var mb5Config = _policiesService.LoadClientData(GetClientDataKey(SettingId.ApplicationSettings));

        // Existing MB4 settings were found and the MB5 configuration does not exist. All other values are incompatiable so only migrate the ClientConfig values
        if (!string.IsNullOrEmpty(mb4Config) && string.IsNullOrEmpty(mb5Config))
        {
            _logger.Info("Migrating configuration data from SolsalixClientConfig.");
            MigrateMb4ClientConfig(mb4Config);

            // Runs after the migration overlay, so CountOnboardingSeen always ends up as 1 here,
            // replacing any migrated value.
            this.AddOrUpdate<ApplicationSettings>(settings =>
            {
                settings.ShowWelcomeToMb5Dialog = true;
                settings.StartupLicenseCheck = true;
                settings.CountOnboardingSeen = 1;
            });

            // The policies service's current flags are read, converted with the bit mapping below,
            // and written back.
            _policiesService.ProtectedAreas = MigrateMb4ProtectedAreasToMb5(_policiesService.ProtectedAreas);
        }
        // No data was found so intialize everything to default
        else if (string.IsNullOrEmpty(mb4Config) && string.IsNullOrEmpty(mb5Config))
        {
            _logger.Info("No configuration files found. Initializing default settings.");

            InitializeDefaultModels();
        }
        // MB5 Configuration exists. Try and grab as much saved data as possible and fill in the rest with defaults where needed
        else if (!string.IsNullOrEmpty(mb5Config))
        {
            _logger.Info("MB5 configuration files found. Initializing settings.");

            LoadModels();
        }

        _firstInitializationComplete = true;
    }
    #endregion

    #region Save/Load
    private void SaveModel(SettingId settingId, ICymeTroModel model)
    {
        // The stored form is "[\n" + object JSON + "\n]", which is the shape InitializeModel
        // expects when it reads element 0. CRLF is normalized to LF so the blob is the same on
        // every line-ending convention.
        var config = new StringBuilder();
        config.Append("[\n");

        var modelJson = JsonSerializer.Serialize(model, ModelTypeInfos[settingId]);
        config.Append(modelJson);

        config.Append("\n]");

        var settingsJson = config.Replace("\r\n", "\n").ToString();
        _policiesService.SaveClientData(GetClientDataKey(settingId), settingsJson);
    }

    private void LoadModels()
    {
        foreach (var settingId in ModelTypeInfos.Keys)
        {
            InitializeModel(settingId);
        }
    }

    private void InitializeDefaultModels()
    {
        foreach (var settingId in ModelTypeInfos.Keys)
        {
            InitializeDefaultModel(settingId);
        }
    }

    private void InitializeDefaultModel(SettingId settingId)
    {
        // An already cached model is reused rather than replaced, so values set earlier are what
        // get saved and announced.
        var model = GetOrCreateModel(settingId);
        SaveModel(settingId, model);
        SettingsChanged?.Invoke(model, settingId);
    }
    #endregion

    private ICymeTroModel GetOrCreateModel(SettingId settingId)
    {
        if (_models.TryGetValue(settingId, out var model))
        {
            return model;
        }

        model = CreateModelOrFail(settingId);
        _models.Add(settingId, model);
        return model;
    }

    private static ICymeTroModel CreateModelOrFail(SettingId settingId)
    {
        var typeInfo = ModelTypeInfos[settingId];
        // CreateObject is null when the generated metadata has no usable parameterless
        // constructor, and that case becomes a NotSupportedException.
        var instance = typeInfo.CreateObject?.Invoke()
            ?? throw new NotSupportedException($"{typeInfo.Type.Name} needs a public parameterless constructor to be used as a settings model.");

        return (ICymeTroModel)instance;
    }

    private void InitializeModel(SettingId settingId)
    {
        // For example, ApplicationSettings is stored under "UI_ApplicationSettings".
        var key = GetClientDataKey(settingId);
        var jsonData = _policiesService.LoadClientData(key);

        // A missing blob defaults only this model; the loop in LoadModels still loads the others.
        if (string.IsNullOrEmpty(jsonData))
        {
            _logger.Warning($"Null or empty JSON data loaded from policies service for {key}.");

            InitializeDefaultModel(settingId);
            return;
        }

        JsonNode modelNode;

        try
        {
            // A blob whose root is not an array, or is an empty array, throws
            // InvalidOperationException, ArgumentOutOfRangeException or JsonException here, and
            // each one lands in the default fallback below.
            modelNode = JsonNode.Parse(jsonData)![0]!;
        }
        catch (Exception ex) when (ex is InvalidOperationException or ArgumentOutOfRangeException or JsonException)
        {
            _logger.Warning(ex, $"Unable to parse {key}. Initializing default model.");

            InitializeDefaultModel(settingId);
            return;
        }

        // Rejects a blob stored under the wrong key. The object must carry a SettingId property
        // equal to the enum's integer value for the model being loaded.
        var storedSettingId = modelNode["SettingId"];
        if (storedSettingId is null || (int)settingId != storedSettingId.GetValue<int>())
        {
            _logger.Warning($"Invalid settings model or invalid {nameof(SettingId)} present for {key}. Initializing default model.");

            InitializeDefaultModel(settingId);
            return;
        }

        try
        {
            // Any of the listed deserialization failures falls back to defaults for this model
            // alone.
            DeserializeModel(settingId, modelNode);
        }
        catch (Exception ex) when (ex is JsonException or InvalidOperationException or NotSupportedException)
        {
            _logger.Warning(ex, $"Unable to deserialize model: {settingId}. Initializing default model.");

            InitializeDefaultModel(settingId);
        }
    }

    #region MB4 Migration
    private void MigrateMb4ClientConfig(string jsonData)
    {
        // Defaults are written first, so every model exists and is saved even if parsing below
        // fails and the catch swallows the error.
        InitializeDefaultModels();

        try
        {
            // A JSON null document yields null, and the null-conditional reads below then skip
            // every overlay.
            var mb4Config = JsonSerializer.Deserialize(jsonData, CymeTroJsonContext.Default.Mb4ClientConfig);

            var applicationInfo = mb4Config?.ApplicationInfo;
            if (applicationInfo is not null)
            {
                this.AddOrUpdate<ApplicationSettings>(applicationSettings =>
                {
                    applicationSettings.CountOnboardingSeen = applicationInfo.CountOnboardingSeen;
                    applicationSettings.LastExecutedOnVersion = applicationInfo.LastExecutedOnVersion;
                    applicationSettings.EmailCollected = applicationInfo.EmailCollected;
                    applicationSettings.Theme = applicationInfo.Theme;
                });
            }

            var advisorDismissedItems = mb4Config?.SecurityAdvisor?.DismissedItems;
            if (advisorDismissedItems is not null)
            {
                this.AddOrUpdate<SecurityAdvisorSettings>(advisorSettings =>
                {
                    advisorSettings.SecurityAdvisorIgnoredItems = ConvertMB4DismissedItems(advisorDismissedItems);
                });
            }

            var settings = mb4Config?.Settings;
            if (settings is not null)
            {
                this.AddOrUpdate<ScanSettings>(scanSettings =>
                {
                    scanSettings.ScansCompleteWithoutThreats = settings.HideScheduledScansCompleteWithoutThreatsNotifications;
                });

                // The MB4 value is nullable; when it is absent, the default marketing setting is
                // kept.
                if (settings.ShowPromotionalNotifications is bool showPromotionalNotifications)
                {
                    this.AddOrUpdate<NotificationsSettings>(notificationsSettings =>
                    {
                        notificationsSettings.MarketingNotifications = showPromotionalNotifications;
                    });
                }
            }
        }

        catch (Exception ex)
        {
            _logger.Warning(ex, "Error migrating SOLSALIXClientConfig.json, initialized default settings.");
        }
    }

    /// <summary>
    /// Each entry pairs one MB4 bit with the MB5 bits it turns on. Several MB4 bits share the same
    /// MB5 value, and entries whose Mb5Flag is 0 contribute nothing.
    /// </summary>
    private static readonly IList<TamperProtectionFlag> s_tamperProtectionFlags = new ReadOnlyCollection<TamperProtectionFlag>(
    [
        new(131072u, 128u),
        new(1048576u, 0u),
        new(2u, 1u),
        new(4u, 2u),
        new(16u, 8192u),
        new(32u, 32768u),
        new(64u, 16384u),
        new(256u, 16u),
        new(512u, 16u),
        new(1024u, 16u),
        new(2048u, 16u),
        new(8192u, 4u),
        new(16384u, 64u),
        new(32768u, 16u),
        new(262144u, 0u),
        new(65536u, 65536u),
    ]);

    /// <summary>
    /// Immutable pair type used only by the mapping table above.
    /// </summary>
    private readonly record struct TamperProtectionFlag(uint Mb4Flag, uint Mb5Flag);

    /// <summary>
    /// Compares a MB4 tamper protection bit flag to the MB5 tamper protection areas and return the appropriate MB5 flag.
    /// </summary>
    public static uint MigrateMb4ProtectedAreasToMb5(uint mb4Flags)
    {
        // No protection flags, exit early
        if (mb4Flags == 0)
        {
            return 0;
        }

        // These MB4 flag combinations map straight to a fixed MB5 flag set
        if ((mb4Flags & 388982u) == 388982u
            || (mb4Flags & 520054u) == 520054u)
        {
            return 2220543u;
        }

        uint mb5Flag = 0;
        foreach (var tamperProtectionFlag in s_tamperProtectionFlags)
        {
            if ((tamperProtectionFlag.Mb4Flag & mb4Flags) != 0)
            {
                mb5Flag |= tamperProtectionFlag.Mb5Flag;
            }
        }

        return mb5Flag;
    }

    /// <summary>
    /// Each dismissed MB4 item that is explicitly true becomes the name string of its
    /// MonitoredItem, and null or false items are skipped, so an all-null input yields an empty
    /// list. Some names differ from the MB4 property, such as AdditionalAVProtection becoming
    /// WinDef.
    /// </summary>
    private List<string> ConvertMB4DismissedItems(Mb4DismissedItems dismissedItems)
    {
        var ignoredItems = new List<string>();

        if (dismissedItems.AdditionalAVProtection == true)
        {
            ignoredItems.Add(MonitoredItem.WinDef.ToString());
        }

        if (dismissedItems.BrowserGuard == true)
        {
            ignoredItems.Add(MonitoredItem.BrowserGuard.ToString());
        }

        if (dismissedItems.BruteForceProtection == true)
        {
            ignoredItems.Add(MonitoredItem.BruteForceProtection.ToString());
        }

        if (dismissedItems.DeviceUptime == true)
        {
            ignoredItems.Add(MonitoredItem.DeviceUptime.ToString());
        }

        if (dismissedItems.Firewall == true)
        {
            ignoredItems.Add(MonitoredItem.Firewall.ToString());
        }

        if (dismissedItems.MBAutoUpdates == true)
        {
            ignoredItems.Add(MonitoredItem.SolsalixUpdates.ToString());
        }

        if (dismissedItems.RecentScans == true)
        {
            ignoredItems.Add(MonitoredItem.RecentScans.ToString());
        }

        if (dismissedItems.ScheduledScans == true)
        {
            ignoredItems.Add(MonitoredItem.ScheduledScan.ToString());
        }

        if (dismissedItems.StartupApps == true)
        {
            ignoredItems.Add(MonitoredItem.StartupApps.ToString());
        }

        if (dismissedItems.TamperProtection == true)
        {
            ignoredItems.Add(MonitoredItem.TamperProtection.ToString());
        }

        if (dismissedItems.Wifi == true)
        {
            ignoredItems.Add(MonitoredItem.Wifi.ToString());
        }

        if (dismissedItems.WindowsUpdates == true)
        {
            ignoredItems.Add(MonitoredItem.WindowsUpdate.ToString());
        }

        return ignoredItems;
    }
    #endregion

    #region Serialization
    private void DeserializeModel(SettingId settingId, JsonNode modelNode)
    {
        // A result that is not a model, such as from a JSON null, leaves no cache entry, so
        // GetModel returns default for this id.
        if (JsonSerializer.Deserialize(modelNode, ModelTypeInfos[settingId]) is ICymeTroModel model)
        {
            _models.Add(settingId, model);
        }
    }
    #endregion

    #region Helpers
    private static SettingId GetSettingIdOrFail(Type type)
    {
        // The lookup matches the exact type only; a subclass of a registered model is not found
        // and throws.
        return s_settingIdsByType.TryGetValue(type, out var settingId)
            ? settingId
            : throw new NotSupportedException($"Register {type} first before using a new Model");
    }

    private static string GetClientDataKey(SettingId settingId) => $"UI_{ModelTypeInfos[settingId].Type.Name}";
    #endregion
}
