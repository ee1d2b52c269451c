/*
 * Holds this mod's user settings; no options are declared.
 */
namespace Celeste.Mod.Vestige;

public class VestigeModuleSettings : EverestModuleSettings {

}
