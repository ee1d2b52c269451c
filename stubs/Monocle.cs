// Stand-in for Monocle, the game's engine: a scene of entities, updated one frame at a time.
using System.Collections;

namespace Monocle;

public static class Engine {
    /// <summary>
    /// DeltaTime is a fixed sixtieth of a second in this stub, unlike Monocle, where it changes
    /// with the frame's real time and the time rate.
    /// </summary>
    public const float DeltaTime = 1f / 60;
}

public class Scene {
    public EntityList Entities = new();

    /// <summary>
    /// In this stub the entity joins the list and gets Added at once, unlike Monocle, which holds
    /// new entities back until the scene next updates its lists.
    /// </summary>
    public void Add(Entity entity) {
        Entities.Add(entity);
        entity.Added(this);
    }

    public void Update() {
        foreach (Entity entity in Entities.ToArray())
            entity.Update();
    }
}

public class EntityList : List<Entity> {
    public List<T> FindAll<T>() where T : Entity => this.OfType<T>().ToList();
}

public class Entity {
    private List<Component> components = new();
    public float X;

    public void Add(Component component) {
        components.Add(component);
    }

    public virtual void Added(Scene scene) {
    }

    public void Update() {
        foreach (Component component in components)
            component.Update();
    }
}

public abstract class Component {
    public abstract void Update();
}

public class Coroutine : Component {
    private Stack<IEnumerator> routines = new();
    private float wait;

    public Coroutine(IEnumerator routine) {
        routines.Push(routine);
    }

    public override void Update() {
        if ((wait -= Engine.DeltaTime) > 0)
            return;
        while (routines.TryPeek(out IEnumerator routine)) {
            if (!routine.MoveNext())
                routines.Pop();
            else if (routine.Current is IEnumerator inner)
                routines.Push(inner);
            else {
                wait = routine.Current as float? ?? 0;
                return;
            }
        }
    }
}

public class StateMachine {
    private int state;
    public bool Locked;

    public int State {
        get => state;
        set {
            if (!Locked)
                state = value;
        }
    }
}

public class Sprite {
    public void Play(string id) {
        Console.WriteLine($"Sprite plays {id}");
    }
}
