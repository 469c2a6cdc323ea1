using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    [Fact]
    public void NewGameShowsTheTypedNameCutTo25OrGuest()
    {
        Game game = new Game();
        game.Do("click New Game");
        Assert.Contains("label Guest", game.Lines);

        game = new Game();
        game.Do("type Abcdefghijklmnopqrstuvwxyz1234");
        Assert.Contains("field Abcdefghijklmnopqrstuvwxy", game.Lines);
        game.Do("click New Game");
        Assert.Equal(1, game.Scene);
        Assert.Contains("label Abcdefghijklmnopqrstuvwxy", game.Lines);
    }

    [Fact]
    public void QuitEndsTheRunAndUnknownLinesAreSkipped()
    {
        Game game = new Game();
        Assert.Equal("unknown command: jump 3\n", game.Do("jump 3"));
        Assert.Null(game.Do("click Quit"));
    }

    [Fact]
    public void LevelOneStartsWithSevenDucksInARowAtTheTopAndTheHud()
    {
        Game game = new Game();
        game.Do("type Annie", "click New Game");
        Assert.Equal(new[] { "label Score: 0", "label Lives: 3", "label Annie", "label Level 1" }, game.Lines.Where(l => l.StartsWith("label")));
        var ducks = game.Objects.Where(o => o.tag == "duck").ToList();
        Assert.Equal(7, ducks.Count);
        Assert.All(ducks, d => Assert.Equal(36.4f, d.y, 0.01f));
        Assert.Equal(ducks.OrderBy(d => d.x), ducks);
    }

    [Fact]
    public void PlayerMovesSidewaysAtItsHeightAndWrapsAtTheEdges()
    {
        Game game = new Game();
        game.Do("click New Game");
        var start = game.Objects.Single(o => o.tag == "cowboy");
        game.Do("hold right 10");
        var right = game.Objects.Single(o => o.tag == "cowboy");
        game.Do("hold left 20");
        var left = game.Objects.Single(o => o.tag == "cowboy");
        Assert.Equal(start.x + 4, right.x, 0.01f);
        Assert.Equal(start.x - 4, left.x, 0.01f);
        Assert.Equal(start.y, left.y);
        Assert.Equal(2.6f, start.y, 0.01f);

        game.Do("hold left 60");
        Assert.True(game.Objects.Single(o => o.tag == "cowboy").x > 20);
    }

    [Fact]
    public void ShotFliesUpFasterTheLongerSpaceIsHeldAndAMissIsRemoved()
    {
        Game game = new Game();
        game.Do("click New Game", "hold right 25");
        float Flown(int held)
        {
            game.Do("hold space " + held);
            float start = game.Objects.Single(o => o.material == "bullet").y;
            game.Do("wait 4");
            return game.Objects.Single(o => o.material == "bullet").y - start;
        }
        float slow = Flown(25);
        game.Do("wait 100");
        float fast = Flown(50);
        Assert.Equal(3, slow, 0.01f);
        Assert.Equal(6, fast, 0.01f);

        game.Do("wait 100");
        Assert.DoesNotContain(game.Objects, o => o.material == "bullet");
        Assert.DoesNotContain(Application.objects, o => o.GetComponent<bulletControllerScript>() != null);
    }
}
