/*
 * Everest module entry point. It keeps the single instance in a static property and exposes typed
 * settings, session and save data, whose types it reports through the overridden Type properties.
 */
using System;

namespace Celeste.Mod.Vestige;

public class VestigeModule : EverestModule {
    public static VestigeModule Instance { get; private set; }

    public override Type SettingsType => typeof(VestigeModuleSettings);
    /// <summary>
    /// Casts the base-class storage to this mod's type, which needs Instance set by the constructor
    /// first.
    /// </summary>
    public static VestigeModuleSettings Settings => (VestigeModuleSettings) Instance._Settings;

    public override Type SessionType => typeof(VestigeModuleSession);
    public static VestigeModuleSession Session => (VestigeModuleSession) Instance._Session;

    public override Type SaveDataType => typeof(VestigeModuleSaveData);
    public static VestigeModuleSaveData SaveData => (VestigeModuleSaveData) Instance._SaveData;

    public VestigeModule() {
        Instance = this;
        // Lets this module's verbose log messages through.
        Logger.SetLogLevel(nameof(VestigeModule), LogLevel.Verbose);
    }

    public override void Load() {
    }

    public override void Unload() {
    }
}
