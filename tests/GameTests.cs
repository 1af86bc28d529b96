/*
 * Plays whole scenes through Game.Start and Game.Step and checks the printed state lines, with a
 * few direct reads of components. Play restarts at the main menu and returns only the last line's
 * output; Game.Step then carries on in the same scene. A frame is 1/50 s at normal speed, so n
 * frames of walking at 12 units a second cover 0.24n.
 */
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
        // While paused, 50 frames of right input leave the whole line, time scale included,
        // unchanged.
        Assert.Equal(paused, Game.Step("right 50"));
        Assert.DoesNotContain(" pauseMenu(", Game.Step("escape"));
        Assert.Contains(" Player(2.4,0)", Game.Step("right 10"));
        Assert.StartsWith("MainMenu ", Play("Zap", "escape", "Menu"));
        Game.Step("Zap");
        // Game.Step here, not Play, so Start does not reset the time scale: leaving by the menu
        // must restore normal speed itself.
        Assert.Contains(" Player(2.4,0)", Game.Step("right 10"));
    }

    [Fact]
    public void RunAndJump()
    {
        Assert.Contains(" Player(12,0)", Play("Zap", "right 50"));
        // One frame left moves the player back 0.24 to 11.76 and turns it, so the fire point, 1
        // ahead, sits at 10.76.
        Assert.Contains(" firePoint(10.76,0)", Game.Step("left"));
        Assert.Contains(" Player(11.76,1.44)", Game.Step("space 10"));
        Assert.Contains(" Player(11.76,3.04)", Game.Step("space 10"));
        Assert.Contains(" Player(0,1.61)", Play("Zap", "1", "OnClikJump", "10"));
    }

    [Fact]
    public void HealthPickupsAndHud()
    {
        Assert.Contains(" mana(-3,0) life(-5,0)", Play("Zap", "left 30"));
        Game.Step("e");
        Game.Step("right 100");
        var line = Game.Step("left 90");
        Assert.DoesNotContain(" mana(", line);
        Assert.DoesNotContain(" life(", line);
        Assert.EndsWith("Life = 2 Enegry = 3", line);
        Play("Zap");
        GameObject.Find("Player").GetComponent<player>().hp = 0;
        Assert.EndsWith("Life = 0 Enegry = 3", Game.Step("145"));
        Assert.EndsWith("Life = 3 Enegry = 3", Game.Step("10"));
        // 38 frames left reach x=-9.12. Both objects are 1 wide, so at 0.88 from the Deth trigger
        // at -10 they overlap, and the player ends up back at 0.
        Assert.Contains(" Player(0,0)", Play("Zap", "left 38"));
    }

    [Fact]
    public void LevelExits()
    {
        // 130 frames carry the player to x=31.2, over the exit at 30.
        Assert.StartsWith("2Scene ", Play("Zap", "right 130"));
        Assert.StartsWith("Final ", Game.Step("right 130"));
        Assert.StartsWith("MainMenu ", Game.Step("MainMenu"));
    }

    [Fact]
    public void MagicShot()
    {
        Assert.Contains(" bullet(Clone)(-2.54,0)", Play("Zap", "left", "e", "5"));
        Assert.EndsWith("bullet(Clone)(1,0) Life = 3 Enegry = 2", Play("Zap", "e"));
        Game.Step("50");
        Assert.Equal(1, GameObject.Find("Enemy").GetComponent<patrool>().hp);
        var line = Play("Zap", "e 50", "e 50", "e 50", "e");
        Assert.DoesNotContain(" Enemy(", line);
        Assert.DoesNotContain(" bullet(", line);
        Assert.EndsWith("Enegry = 0", line);
    }

    [Fact]
    public void Enemy()
    {
        // 38 frames are 0.76 s; at speed 4 the enemy walks 3.04 from 12 to 8.96.
        Assert.Contains(" Enemy(8.96,0)", Play("Zap", "38"));
        Assert.Contains(" Enemy(14.96,0)", Game.Step("77"));
        Assert.Contains(" Enemy(7.2,0)", Play("Zap", "right 30", "150"));
        Assert.True((bool)GameObject.Find("Enemy").GetComponent<Animator>().parameters["a"]);
        Assert.Equal(1, GameObject.Find("Enemy").transform.right.x);
        Assert.Contains(" Enemy(14.62,0)", Game.Step("right 60"));
        Assert.Contains(" Enemy(13.02,0)", Game.Step("20"));
    }

    [Fact]
    public void CameraFollows()
    {
        Assert.Contains(" MainCamera(6,0)", Play("Zap", "right 25"));
        Assert.Equal(-10, GameObject.Find("MainCamera").transform.position.z);
        Game.Step("left 55");
        // The player ends near x=-7.2, so the camera stops at leftLimit -5, and the jump lifts it
        // only to upLimit 10.
        Assert.Contains(" MainCamera(-5,10)", Game.Step("space 100"));
    }

    [Fact]
    public void LoopingBackground()
    {
        Assert.Contains(" layer-1(48,0)", Play("Zap", "right 65"));
        Assert.Contains(" layer-1(-24,0)", Game.Step("left 30"));
    }
}
