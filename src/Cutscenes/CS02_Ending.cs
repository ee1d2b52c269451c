/*
 * Plays the ending scene. The player wakes up, walks 16 pixels left and back, reads a dialog,
 * looks up, and then reads one of two closing dialogs. OnBegin checks for a carried silver berry
 * before starting the coroutine, and that flag picks the closing line. OnEnd unlocks the player
 * and returns them to the normal state.
 */
using System.Collections;
using Celeste.Mod.CollabUtils2.Entities;
using Celeste.Mod.Entities;
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste.Mod.Vestige.Cutscenes;

[CustomEvent("Vestige/Ending")]
public class CS02_Ending : CutsceneEntity {
    private Player player;
    /// <summary>
    /// True if a silver berry was being carried when the scene began; it is set only in OnBegin.
    /// </summary>
    private bool hasSilver;

    public CS02_Ending(EventTrigger trigger, Player player, string eventID) : base() {
        this.player = player;
    }

    private IEnumerator Cutscene() {
        player.Speed = Vector2.Zero;
        player.Facing = Facings.Right;
        // The player waits 3.2 seconds in the wake-up state before being switched to the locked
        // dummy state.
        player.StateMachine.State = Player.StIntroWakeUp;

        yield return 3.2f;

        player.StateMachine.State = Player.StDummy;
        player.StateMachine.Locked = true;
        player.Facing = Facings.Left;

        yield return 0.2f;

        yield return player.DummyWalkTo((int) player.X - 16);

        yield return 1.0f;
        player.Facing = Facings.Right;
        yield return 0.2f;

        yield return player.DummyWalkTo((int) player.X + 16);

        yield return 1.0f;

        yield return Textbox.Say("Nordevex/Vestige/ItWasAllADream");
        yield return 0.3f;

        player.DummyAutoAnimate = false;
        player.Sprite.Play("lookUp");

        yield return 1.5f;

        player.DummyAutoAnimate = true;
        yield return 0.2f;

        // A carried silver berry gets its own closing dialog, and every other case gets the
        // default one.
        if (hasSilver)
            yield return Textbox.Say("Nordevex/Vestige/Silver");
        else
            yield return Textbox.Say("Nordevex/Vestige/ItWasAllADream2");

        EndCutscene(Level);
    }

    public override void OnBegin(Level level) {
        hasSilver = false;

        // A berry counts only if its follower has a leader, meaning it is being carried, so an
        // uncollected silver berry in the room does not set the flag. The loop stops at the first
        // match.
        foreach (Strawberry entity in level.Entities.FindAll<Strawberry>()) {
            if (entity is SilverBerry && entity.Follower.Leader != null) {
                hasSilver = true;
                break;
            }
        }

        Add(new Coroutine(Cutscene()));
    }

    public override void OnEnd(Level level) {
        // A skip passes over the final turn, so facing is forced right before control returns.
        if (WasSkipped)
            player.Facing = Facings.Right;

        player.StateMachine.Locked = false;
        player.StateMachine.State = Player.StNormal;
    }
}
