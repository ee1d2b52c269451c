/*
 * Plays a scripted wake-up scene when its event fires. It waits for the player to be in the normal
 * state, locks them in the dummy state, walks them 32 pixels left and back, and shows two dialogs
 * with a look-up pose between them. OnBegin starts the coroutine, and OnEnd hands control back,
 * including after a skip.
 */
using System.Collections;
using Celeste.Mod.Entities;
using Microsoft.Xna.Framework;
using Monocle;

namespace Celeste.Mod.Vestige.Cutscenes;

[CustomEvent("Vestige/WakeUppy")]
public class CS01_WakeUppy : CutsceneEntity {
    private Player player;

    public CS01_WakeUppy(EventTrigger trigger, Player player, string eventID) : base() {
        this.player = player;
    }

    private IEnumerator Cutscene() {
        // Waits one frame at a time until the player is in the normal state, so that the dummy
        // switch below does not cut into another state.
        while (player.StateMachine.State != Player.StNormal)
            yield return null;

        player.StateMachine.State = Player.StDummy;
        // The lock keeps other code from changing the state while the scene runs; OnEnd releases
        // it.
        player.StateMachine.Locked = true;

        yield return 0.2f;

        player.Facing = Facings.Left;
        yield return 2.0f;

        // Walk targets come from the current X, so walking 32 left and then 32 right puts the
        // player back near the start.
        yield return player.DummyWalkTo((int) player.X - 32);

        yield return 1.0f;
        player.Facing = Facings.Right;
        yield return 1.0f;

        yield return player.DummyWalkTo((int) player.X + 32);

        yield return 0.2f;

        yield return Textbox.Say("Nordevex/Vestige/CarCrash");

        yield return 0.3f;

        // With auto-animate off, the dummy state leaves the lookUp animation alone; it is turned
        // back on after one second.
        player.DummyAutoAnimate = false;
        player.Sprite.Play("lookUp");

        yield return 1.0f;

        player.DummyAutoAnimate = true;

        yield return Textbox.Say("Nordevex/Vestige/CarCrash2");

        EndCutscene(Level);
    }

    public override void OnBegin(Level level) {
        Add(new Coroutine(Cutscene()));
    }

    public override void OnEnd(Level level) {
        // A skip passes over the turn to the right, so facing is set here to match where the scene
        // normally ends.
        if (WasSkipped)
            player.Facing = Facings.Right;

        player.StateMachine.Locked = false;
        player.StateMachine.State = Player.StNormal;
    }
}
