/*
 * Drives the game only through Example.Run commands and checks the one-line screen text that comes
 * back. The constructor clears saved prefs and loads the menu again, so each test starts in the
 * menu with no stored high score. Some checks also read the scripts' static fields or scene
 * objects directly, next to the screen text.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state: the tests run one by one, each from a fresh start.
public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Example.Start();
    }

    // Types the commands in turn and gives the screen after the last.
    static string Run(params string[] commands) => commands.Aggregate("", (_, command) => Example.Run(command));

    [Fact]
    public void EachMenuButtonLoadsItsLevel()
    {
        for (var i = 0; i < 10; i++)
        {
            // "Play" opens level 1 and "PlayN" opens level N + 1; for example, i = 3 clicks Play3
            // and expects GameplayLevel4. The trailing space keeps GameplayLevel1 from matching
            // GameplayLevel10.
            Assert.StartsWith($"GameplayLevel{i + 1} ", Run("click Play" + (i == 0 ? "" : i)));
            Assert.Equal("MainMenu", Run("click Menu"));
        }
    }

    [Fact]
    public void TapJumpsOnceAndNotAfterDeath()
    {
        Assert.Contains("bird speed 4.5 clip fly", Run("click Play", "click Button", "wait 0.02"));
        Fly.f.GetComponent<Rigidbody2D>().velocity = default;
        Assert.Contains("bird speed 0 ", Run("wait 0.02"));
        Assert.Contains("bird speed 0 clip dead", Run("hit Dat", "click Button", "wait 0.02"));
    }

    [Fact]
    public void PassingAGapScoresOne()
    {
        Assert.Contains("score 1 | panel hidden", Run("click Play", "pass"));
        Assert.Contains("clip ping", Run("pass"));
    }

    [Theory]
    [InlineData("hit Cot")]
    [InlineData("hit Dat")]
    public void HittingAPipeOrTheGroundEndsTheRound(string hit)
    {
        // Waiting 1.1 s lets the first pipe spawn. The single pass then beats the stored 0, so the
        // high score reads 1. The later wait checks that no new pipe appears after death.
        Assert.Contains("score 1 high 1 | pause hidden | time scale 1 | bird speed 0 clip dead music off | pipes 1 ",
            Run("click Play", "wait 1.1", "pass", hit));
        Assert.Contains("pipes 1 ", Run("wait 3"));
    }

    [Fact]
    public void HighScoreIsWrittenWhenBeatenAndKeptAcrossScenes()
    {
        var keeper = Score.s;
        Assert.Contains("high 0", Run("click Play", "hit Dat"));
        Assert.Contains("high 2", Run("click RestartGame", "pass", "pass", "hit Dat"));
        Assert.Contains("panel score 1 high 2", Run("click Menu", "click Play5", "pass", "hit Cot"));
        Assert.Same(keeper, Score.s);
        Assert.Single(Object.FindObjectsOfType<Score>());
    }

    [Theory]
    [InlineData("key Escape", "key Escape")]
    [InlineData("click Pause", "click Resume")]
    public void PauseFreezesTheGameAndResumeGoesOn(string pause, string resume)
    {
        var paused = Run("click Play", "wait 1.1", pause);
        Assert.Contains("pause shown | time scale 0 | bird speed 0 clip none music off | pipes 1 ", paused);
        // With time scale 0, every frame adds zero time, so two seconds of frames leave the screen
        // text exactly as it was.
        Assert.Equal(paused, Run("wait 2"));
        Assert.Contains("pause hidden | time scale 1 | bird speed 0 clip none music on", Run(resume));
        Assert.Contains("pipes 2 ", Run("wait 1"));
    }

    [Fact]
    public void RestartReloadsTheSameLevelAfresh()
    {
        Assert.StartsWith("GameplayLevel4 | score 0 | panel hidden | pause hidden | time scale 1", Run("click Play3", "pass", "key Escape", "click RestartGame"));
        Assert.Contains("score 1 ", Run("pass"));
    }

    [Fact]
    public void SpawnerMakesOnePipeASecondAtAHeightInTheGap()
    {
        Assert.Contains("pipes 0 ", Run("click Play", "wait 0.9"));
        Assert.Contains("pipes 1 ", Run("wait 0.2"));
        // One pipe per second starting near 1 s: none at 0.9 s, one at 1.1 s, and four at 4.1 s.
        Assert.Contains("pipes 4 ", Run("wait 3"));
        Assert.All(Object.FindObjectsOfType<Move>(), m => Assert.InRange(m.transform.position.y, -1.8f, 1.8f));
    }

    [Fact]
    public void PipesScrollLeftUntilTheEdgeOrTheFlag()
    {
        Run("click Play", "wait 2.1");
        // The second pipe is taken because "edge" removes the first one found, and this pipe has
        // to stay alive for the later checks.
        var pipe = Object.FindObjectsOfType<Move>()[1];
        var x = pipe.transform.position.x;
        Run("wait 0.5");
        // 25 frames of 0.02 s move the pipe 0.5 × speed to the left, compared to 3 decimal places.
        Assert.Equal(x - 0.5f * pipe.speed, pipe.transform.position.x, 3);
        Assert.Contains("pipes 1 ", Run("edge"));
        Fly.f.flag = 1;
        Run("wait 0.02");
        x = pipe.transform.position.x;
        Run("wait 1");
        Assert.Equal(x, pipe.transform.position.x);
    }

    [Fact]
    public void AutoMoveFallsAndBackgroundFillsTheView()
    {
        // Matches the stub camera and screen: height 2 × 5 = 10, width 10 × 1920 / 1080 ≈ 17.78.
        Assert.EndsWith("background 17.78 x 10 | falling y -10", Run("click Play", "wait 0.5"));
    }

    [Fact]
    public void UnknownCommandsChangeNothing()
    {
        Assert.Equal("unknown command: pass", Run("pass"));
        var screen = Run("click Play");
        // The level has no behaviour that declares Play, Foo is neither Cot nor Dat, and Space is
        // not a KeyCode here.
        foreach (var command in new[] { "click Play", "jump", "hit Foo", "key Space" })
            Assert.Equal("unknown command: " + command, Run(command));
        // "wait 0" runs no frame, so the screen matches the one shown right after loading.
        Assert.Equal(screen, Run("wait 0"));
    }
}
