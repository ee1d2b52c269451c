// Stand-in for the game Celeste: its player, cutscenes, dialog and berries.
using System.Collections;
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste;

public enum Facings { Left = -1, Right = 1 }

public class Player : Entity {
    public const int StNormal = 0, StDummy = 1, StIntroWakeUp = 2;
    public StateMachine StateMachine = new();
    public Sprite Sprite = new();
    public Leader Leader = new();
    public Facings Facing = Facings.Right;
    public Vector2 Speed;
    public bool DummyAutoAnimate = true;

    public IEnumerator DummyWalkTo(float x) {
        float step = 64 * Engine.DeltaTime;
        while (X != x) {
            X = x > X ? Math.Min(X + step, x) : Math.Max(X - step, x);
            yield return null;
        }
        Console.WriteLine($"Walked to {X}");
    }
}

public class Level : Scene {
    public void SkipCutscene() {
        foreach (CutsceneEntity cutscene in Entities.FindAll<CutsceneEntity>()) {
            cutscene.WasSkipped = true;
            cutscene.EndCutscene(this);
        }
    }
}

public abstract class CutsceneEntity : Entity {
    public Level Level;
    public bool WasSkipped;

    public override void Added(Scene scene) {
        Level = (Level) scene;
        OnBegin(Level);
    }

    public void EndCutscene(Level level) {
        OnEnd(level);
        level.Entities.Remove(this);
    }

    public abstract void OnBegin(Level level);
    public abstract void OnEnd(Level level);
}

public class EventTrigger {
}

public static class Dialog {
    public static Dictionary<string, string> Lines = new();
}

public static class Textbox {
    /// <summary>
    /// In this stub, Say prints the dialog line and finishes at once, unlike the game, which shows
    /// a textbox and waits for the player.
    /// </summary>
    public static IEnumerator Say(string dialog) {
        Console.WriteLine(Dialog.Lines[dialog.Replace('/', '_')]);
        yield break;
    }
}

public class Strawberry : Entity {
    public Follower Follower = new();
}

public class Follower {
    public Leader Leader;
}

public class Leader {
}
