using System.Linq;
using UnityEngine;
using Xunit;

// One class: the tests share the engine's static state.
public class GameTests
{
    static string Play(params string[] lines)
    {
        Game.Start();
        return lines.Aggregate("", (_, line) => Game.Step(line));
    }

    [Fact]
    public void MainMenu()
    {
        Assert.StartsWith("Obychenie ", Play("Oby"));
        Assert.StartsWith("SampleScene ", Play("Zap"));
        Play("Exit");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void Pause()
    {
        var paused = Play("Zap", "escape");
        Assert.Contains(" pauseMenu(", paused);
        Assert.Equal(paused, Game.Step("right 50"));
        Assert.DoesNotContain(" pauseMenu(", Game.Step("escape"));
        Assert.Contains(" Player(2.4,0)", Game.Step("right 10"));
        Assert.StartsWith("MainMenu ", Play("Zap", "escape", "Menu"));
        Game.Step("Zap");
        Assert.Contains(" Player(2.4,0)", Game.Step("right 10"));
    }
}
