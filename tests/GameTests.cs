/*
 * Plays the game end to end through Game and checks its text screens. Now and then a test drives
 * Application and Input directly to jump to a level or run a single frame. Application, Input,
 * GUI, the scripts' static fields and PlayerPrefs.txt are shared by the whole process, which is
 * why parallel runs are turned off below. Each test begins with a new Game, which builds scene 0
 * again.
 */
using System.Collections.Generic;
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

        // Thirty characters typed in one frame are cut by the field's limit to the first 25, and
        // Level 1 shows that cut name.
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
        // An unknown line runs no frame and returns only the message.
        Assert.Equal("unknown command: jump 3\n", game.Do("jump 3"));
        // Quit makes Application.Frame return false, so Command gives null instead of a screen.
        Assert.Null(game.Do("click Quit"));
    }

    [Fact]
    public void LevelOneStartsWithSevenDucksInARowAtTheTopAndTheHud()
    {
        Game game = new Game();
        game.Do("type Annie", "click New Game");
        // The labels must come in exactly this order, since GUI.drawn keeps the order of the
        // calls.
        Assert.Equal(new[] { "label Score: 0", "label Lives: 3", "label Annie", "label Level 1" }, game.Lines.Where(l => l.StartsWith("label")));
        var ducks = game.Objects.Where(o => o.tag == "duck").ToList();
        Assert.Equal(7, ducks.Count);
        // The camera shows y from 0 to 40 (size 20 around y = 20), so 36.4 is near the top of the
        // screen.
        Assert.All(ducks, d => Assert.Equal(36.4f, d.y, 0.01f));
        // Screen lists objects in the order they entered the scene, so this checks that the ducks
        // were made from left to right.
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
        // Speed 20 at 0.02 s a frame is 0.4 a held frame: 10 frames right give +4, then 20 frames
        // left give -8, ending 4 left of the start.
        Assert.Equal(start.x + 4, right.x, 0.01f);
        Assert.Equal(start.x - 4, left.x, 0.01f);
        Assert.Equal(start.y, left.y);
        Assert.Equal(2.6f, start.y, 0.01f);

        // Sixty more frames left is 24 units more, and the view spans about x = -26.7 to 26.7, so
        // being past x = 20 means the player came back in at the right edge.
        game.Do("hold left 60");
        Assert.True(game.Objects.Single(o => o.tag == "cowboy").x > 20);
    }

    [Fact]
    public void ShotFliesUpFasterTheLongerSpaceIsHeldAndAMissIsRemoved()
    {
        Game game = new Game();
        game.Do("click New Game", "hold right 25");
        // Each hold ends with a frame with nothing pressed, in which space is released and the
        // shot appears. Its height is read there and again after the five frames of wait 4.
        float Flown(int held)
        {
            game.Do("hold space " + held);
            float start = game.Objects.Single(o => o.material == "bullet").y;
            game.Do("wait 4");
            return game.Objects.Single(o => o.material == "bullet").y - start;
        }
        float slow = Flown(25);
        // This wait lets the first shot leave the scene, so Single finds only the new bullet.
        game.Do("wait 100");
        float fast = Flown(50);
        // Over five frames of 0.02 s, 3 units is 30 a second for 25 held frames and 6 units is 60
        // a second for 50.
        Assert.Equal(3, slow, 0.01f);
        Assert.Equal(6, fast, 0.01f);

        game.Do("wait 100");
        Assert.DoesNotContain(game.Objects, o => o.material == "bullet");
        // The missed shot must be gone from the scene's objects, not just out of view.
        Assert.DoesNotContain(Application.objects, o => o.GetComponent<bulletControllerScript>() != null);

        // Each level is built in the next frame, and space is held from that first frame.
        foreach (int level in new[] { 1, 2, 3 })
        {
            Application.LoadLevel(level);
            Input.key = "space";
            Application.Frame();
            Input.key = null;
            MonoBehaviour player = GameObject.FindGameObjectsWithTag("cowboy").Single().GetComponent<MonoBehaviour>();
            // The frame in which space is released has two physics steps: one shot all the same.
            player.GetType().GetMethod("FixedUpdate").Invoke(player, null);
            Application.Frame();
            Assert.Single(Application.objects, o => o.GetComponent<bulletControllerScript>() != null);
        }
    }

    [Fact]
    public void ShotUnderOneRepaintsItDropsItStraightAndScores()
    {
        Game game = new Game();
        game.Do("click New Game");
        foreach ((int level, string tag) in new[] { (1, "duck"), (2, "target"), (3, "targetTwo") })
        {
            // Levels 2 and 3 are loaded directly, so only the gain of one over the score read on
            // arrival is checked.
            if (level > 1)
            {
                Application.LoadLevel(level);
                game.Do("wait 0");
            }
            int score = game.Score;
            Assert.True(game.Shoot(tag));
            Assert.Equal(score + 1, game.Score);
            // The bullet that hit is removed, and the target is now drawn in its Hit material.
            Assert.DoesNotContain(game.Objects, o => o.material == "bullet");
            var hit = game.Objects.Single(o => o.material == tag + "Hit");
            game.Do("wait 20");
            var falling = game.Objects.Single(o => o.material == tag + "Hit");
            // After 20 more frames, the hit one has dropped without drifting sideways.
            Assert.Equal(hit.x, falling.x);
            Assert.True(falling.y < hit.y);
        }
    }

    [Fact]
    public void OneFallingOnThePlayerCostsALifeAndOneMissingItFallsOutOfView()
    {
        Game game = new Game();
        game.Do("click New Game");
        // Shoot leaves the cowboy right under the hit duck, so it lands on him: one life is lost
        // and that duck leaves the scene, leaving 6 of 7.
        game.Shoot("duck");
        game.Do("wait 130");
        Assert.Contains("label Lives: 2", game.Lines);
        Assert.Equal(6, GameObject.FindGameObjectsWithTag("duck").Length);

        game.Shoot("duck");
        // Stepping 4 units aside lets the second hit duck fall past. The loop runs while any duck
        // in a material other than plain duck is in view, and it watches for one in duckLow below
        // y = 1.
        game.Do("hold right 10");
        bool low = false;
        while (game.Objects.Any(o => o.tag == "duck" && o.material != "duck"))
        {
            low |= game.Objects.Any(o => o.material == "duckLow" && o.y < 1);
            game.Do("wait 0");
        }
        Assert.True(low);
        Assert.Contains("label Lives: 2", game.Lines);
        // A duck that misses the player is still removed, leaving 5, and costs no life.
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("duck").Length);
    }

    [Fact]
    public void LosingTheLastLifeSavesTheScoreAndOpensTheHighScores()
    {
        Game game = new Game();
        game.Do("click New Game");
        // Each pass loses a life under a duck it hit, so three hits score 3 and the third loss
        // ends the game.
        for (int life = 0; life < 3; life++)
        {
            game.Shoot("duck");
            game.Do("wait 130");
        }
        Assert.Equal(4, game.Scene);
        // SetInt rewrites the whole file with every key set so far, so only the score key may be
        // there.
        Assert.Equal(new[] { "score=3" }, File.ReadAllLines("PlayerPrefs.txt"));
    }

    [Fact]
    public void TheRowsOfLevelsTwoAndThreeSweepInViewAndTurnAtTheirBounds()
    {
        Game game = new Game();
        foreach ((int level, string tag) in new[] { (2, "target"), (3, "targetTwo") })
        {
            Application.LoadLevel(level);
            game.Do("wait 0");
            float first = game.Objects.First(o => o.tag == tag).x;
            List<float> path = new List<float>();
            // 300 frames at 0.02 s and speed 10 could carry the row 60 units one way, so it must
            // turn: the first target gets over 20 past its start and then comes back more than 20,
            // with all 8 in view in every frame.
            for (int frame = 0; frame < 300; frame++)
            {
                game.Do("wait 0");
                Assert.Equal(8, game.Objects.Count(o => o.tag == tag));
                path.Add(game.Objects.First(o => o.tag == tag).x);
            }
            Assert.True(path.Max() > first + 20);
            Assert.True(path.Last() < path.Max() - 20);
        }
    }

    [Fact]
    public void ClearingEachLevelOpensTheNextThenTheHighScoresAndBackToANewGame()
    {
        Game game = new Game();
        game.Do("type Annie", "click New Game");
        game.Clear("duck");
        Assert.Contains("label Level 2", game.Do("wait 0").Split('\n'));
        game.Clear("target");
        Assert.Contains("label Level 3", game.Do("wait 0").Split('\n'));
        game.Clear("targetTwo");
        Assert.Equal(4, game.Scene);
        // Each of the 7 ducks and the 8 targets of each later row scores at least once, so the
        // total is at least 23.
        Assert.True(menuSceneScript.playerScore >= 7 + 8 + 8);
        Assert.Equal(new[] { "label Annie", "label " + menuSceneScript.playerScore, "button Back to main menu" }, game.Lines.Take(4).Skip(1));

        // Going back to the menu and starting again must bring lives, score and ducks back to
        // their first values.
        game.Do("click Back to main menu");
        Assert.Equal(0, game.Scene);
        game.Do("click New Game");
        Assert.Contains("label Level 1", game.Lines);
        Assert.Contains("label Lives: 3", game.Lines);
        Assert.Contains("label Score: 0", game.Lines);
        Assert.Equal(7, game.Objects.Count(o => o.tag == "duck"));
    }
}
