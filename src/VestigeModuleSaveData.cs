/*
 * Holds this mod's per-save data; no fields are declared.
 */
namespace Celeste.Mod.Vestige;

public class VestigeModuleSaveData : EverestModuleSaveData {
}
