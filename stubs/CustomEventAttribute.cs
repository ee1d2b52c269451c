// Stand-in for Everest's attribute that names the event ids a cutscene answers to.
namespace Celeste.Mod.Entities;

public class CustomEventAttribute : Attribute {
    public string[] IDs;

    public CustomEventAttribute(params string[] ids) {
        IDs = ids;
    }
}
