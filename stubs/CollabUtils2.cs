// Stand-in for the CollabUtils2 mod: its silver berry, a strawberry to the mod.
namespace Celeste.Mod.CollabUtils2.Entities;

public class SilverBerry : Strawberry {
}
