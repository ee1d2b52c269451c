/*
 * Runs the stubbed Everest entry point in-process for the Vestige mod's cutscene events and checks
 * the console lines it prints. Start sets the working directory, redirects Console output, calls
 * Main with an event ID and options, and returns the non-empty lines. The stubs print a line for
 * each finished walk, each dialog line, each sprite animation and the player's final state, so the
 * exact output traces the whole cutscene.
 */
using Xunit;

namespace Celeste.Mod.Vestige.Tests;

public class StartTests {
    private static string[] Start(params string[] args) {
        // Main reads everest.yaml and Dialog/English.txt by relative path, so the working
        // directory is moved to four levels above the test binaries, where those files are
        // expected.
        Directory.SetCurrentDirectory(Path.Combine(AppContext.BaseDirectory, "../../../.."));
        StringWriter output = new();
        Console.SetOut(output);
        // Main writes into the StringWriter set above, and the Split with RemoveEmptyEntries drops
        // the empty string that follows the trailing newline.
        Everest.Main(args);
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
    }

    [Fact]
    public void LoadsTheModuleWithItsOwnTypes() {
        Assert.Equal("Loaded VestigeModule", Start("Vestige/WakeUppy")[0]);
        Assert.IsType<VestigeModule>(VestigeModule.Instance);
        Assert.IsType<VestigeModuleSettings>(VestigeModule.Settings);
        Assert.IsType<VestigeModuleSession>(VestigeModule.Session);
        Assert.IsType<VestigeModuleSaveData>(VestigeModule.SaveData);
    }

    [Fact]
    public void WakeUppyWalksBackToItsStartAndSaysBothLines() {
        // From --x 40 the player walks to 8 and then back to 40 before the dialog, ending in state
        // 0 (StNormal in the stub).
        Assert.Equal([
            "Loaded VestigeModule",
            "Walked to 8",
            "Walked to 40",
            "Where am I? The last thing I remember is the crash.",
            "Sprite plays lookUp",
            "I have to find a way out of here.",
            "Player at 40, state 0, facing Right, locked False",
        ], Start("Vestige/WakeUppy", "--x", "40"));
    }

    [Theory]
    [InlineData("carried", "Then why do I still have the silver berry?")]
    [InlineData("dropped", "Just a dream. Time to go home.")]
    public void EndingSaysTheSilverLineOnlyWhenASilverBerryIsCarried(string silver, string lastLine) {
        string[] output = Start("Vestige/Ending", "--silver", silver);
        // The last line is always Main's final state line, so the dialog line under test is the
        // one before it.
        Assert.Equal(lastLine, output[^2]);
        Assert.Equal("Player at 100, state 0, facing Right, locked False", output[^1]);
    }

    [Theory]
    [InlineData("Vestige/WakeUppy")]
    [InlineData("Vestige/Ending")]
    public void SkipEndsNormalFacingRightAndUnlocked(string id) {
        // With --skip 100, Level.SkipCutscene runs on frame 100, and the expected output has no
        // walk or dialog line, only the load line and the final state line.
        Assert.Equal([
            "Loaded VestigeModule",
            "Player at 100, state 0, facing Right, locked False",
        ], Start(id, "--skip", "100"));
    }
}
