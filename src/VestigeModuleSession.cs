/*
 * Holds this mod's per-session state; no fields are declared.
 */
namespace Celeste.Mod.Vestige;

public class VestigeModuleSession : EverestModuleSession {
}
