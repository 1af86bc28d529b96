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
}
