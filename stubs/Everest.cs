// Stand-in for the Everest mod loader: loads the mod folder it is run from and plays one event.
using System.Reflection;
using Celeste.Mod.CollabUtils2.Entities;
using Celeste.Mod.Entities;

namespace Celeste.Mod;

public abstract class EverestModule {
    public EverestModuleSettings _Settings;
    public EverestModuleSession _Session;
    public EverestModuleSaveData _SaveData;

    public abstract Type SettingsType { get; }
    public abstract Type SessionType { get; }
    public abstract Type SaveDataType { get; }

    public abstract void Load();
    public abstract void Unload();
}

public class EverestModuleSettings {
}

public class EverestModuleSession {
}

public class EverestModuleSaveData {
}

/// <summary>
/// Only Verbose is defined in this stub, while Everest's LogLevel also has Debug, Info, Warn and
/// Error.
/// </summary>
public enum LogLevel { Verbose }

public static class Logger {
    /// <summary>
    /// The body is empty in this stub, so no level is recorded for the tag, unlike Everest, which
    /// sets the minimum level logged for it.
    /// </summary>
    public static void SetLogLevel(string tag, LogLevel level) {
    }
}

public static class Everest {
    public static void Main(string[] args) {
        string dll = File.ReadLines("everest.yaml").First(line => line.Contains("DLL:")).Split(':')[1].Trim();
        Assembly assembly = Assembly.LoadFrom(dll);
        EverestModule module = (EverestModule) Activator.CreateInstance(assembly.GetTypes().First(type => type.IsSubclassOf(typeof(EverestModule))));
        module._Settings = (EverestModuleSettings) Activator.CreateInstance(module.SettingsType);
        module._Session = (EverestModuleSession) Activator.CreateInstance(module.SessionType);
        module._SaveData = (EverestModuleSaveData) Activator.CreateInstance(module.SaveDataType);
        module.Load();
        Console.WriteLine($"Loaded {module.GetType().Name}");

        foreach (string line in File.ReadLines("Dialog/English.txt")) {
            string[] parts = line.Split('=', 2);
            Dialog.Lines[parts[0].Trim()] = parts[1].Trim();
        }

        string Option(string name, string absent) {
            int index = Array.IndexOf(args, name);
            return index < 0 ? absent : args[index + 1];
        }

        Level level = new();
        Player player = new() { X = float.Parse(Option("--x", "100")) };
        level.Add(player);
        if (Option("--silver", null) is string silver)
            level.Add(new SilverBerry { Follower = { Leader = silver == "carried" ? player.Leader : null } });

        Type cutsceneType = assembly.GetTypes().First(type => type.GetCustomAttribute<CustomEventAttribute>()?.IDs.Contains(args[0]) == true);
        CutsceneEntity cutscene = (CutsceneEntity) Activator.CreateInstance(cutsceneType, new EventTrigger(), player, args[0]);
        level.Add(cutscene);
        int skip = int.Parse(Option("--skip", "0"));
        for (int frame = 1; level.Entities.Contains(cutscene); frame++) {
            if (frame == skip)
                level.SkipCutscene();
            level.Update();
        }

        Console.WriteLine($"Player at {player.X}, state {player.StateMachine.State}, facing {player.Facing}, locked {player.StateMachine.Locked}");
        module.Unload();
    }
}
