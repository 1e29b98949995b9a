/*
 * Tests of the three play modes, each entered from the menu through Play's Enter and then driven
 * by taps and timed waits. Modes 1 and 3 are checked together by theories that vary the dart name
 * and what it sticks to. Mode 2's tests read the stage's LevelHandler to learn its colour order
 * and aim at tiles of a chosen colour. Results come from the dart counter text, dart parents and
 * positions, tile and target motion measured across waits, printed sound lines and the scene name.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Modes 1 (moving tiles, GameManager) and 3 (spinning target, GameManagerS) throw the same plain dart.</summary>
public class PlainDartTests : Play
{
    [Theory]
    [InlineData(1, "ball", "Tile")]
    [InlineData(3, "DartS", "Target")]
    public void EachTapThrowsOneDartThatSticksAndAllStuckWin(int mode, string dartName, string stuckTo)
    {
        Enter(mode);
        // Slot 0 holds the counter before any throw; each later slot is filled after the matching
        // tap.
        var counts = new[] { Count, "", "", "" };
        for (int i = 1; i <= 3; i++)
        {
            // The 0.6 s wait lets each dart stick before the next, since two quick taps make darts
            // touch and fail.
            Do("tap", "wait 0.6");
            counts[i] = Count;
        }
        Assert.Equal(new[] { "3", "2", "1", "0" }, counts);
        // A stuck dart is reparented to the tile or target it hit, found by its parent's name
        // prefix.
        Assert.All(Named(dartName), dart => Assert.StartsWith(stuckTo, dart.transform.parent.gameObject.name));
        // Having moved with its parent, every stuck dart ends up more than half a unit from x 0.
        Assert.All(Named(dartName), dart => Assert.True(Math.Abs(dart.transform.position.x) > 0.5f));

        // With the counter at 0, a fourth tap adds no dart.
        Do("tap");
        Assert.Equal(3, Named(dartName).Length);
        Do("wait 2");
        Assert.Equal("LevelComplete", Host.scene);
    }

    [Theory]
    [InlineData(1, "InGameM1")]
    [InlineData(3, "InGameM3")]
    public void ADartTouchingAnotherFails(int mode, string scene)
    {
        Enter(mode);
        // The second dart, thrown at once, hits the first: the fail sound plays within 0.2 s while
        // the mode's scene is still loaded.
        Do("tap", "tap", "wait 0.2");
        Assert.Contains("sound: LevelFail", Said);
        Assert.Equal(scene, Host.scene);
        Do("wait 0.5");
        // The fail scene follows after a further 0.5 s.
        Assert.Equal("LevelFail", Host.scene);
    }

    [Fact]
    public void TilesPastTheBoundJumpToTheOtherEnd()
    {
        // Level 3 runs right and wraps from 6 to -6; level 1 runs left and wraps from -6 to 6.
        PlayerPrefs.SetInt("LevelM1", 3);
        Enter(1, "Cont");
        var tile = GameObject.Find("Tile5");
        Do("wait 0.6");
        // After 0.6 s, Tile5 has crossed 6 and jumped to just past -6.
        Assert.InRange(tile.transform.position.x, -6f, -5.7f);

        // Home, then New, restarts mode 1 at level 1, whose tiles run the other way.
        Do("home", "tap PlayBtn", "wait 1", "tap mode1", "wait 1", "tap New");
        tile = GameObject.Find("Tile0");
        Do("wait 0.6");
        Assert.InRange(tile.transform.position.x, 5.7f, 6f);
    }

    [Fact]
    public void ADartUnderAGapWaitsForTheNextTile()
    {
        // Stage 17 wraps at 7: six 2-unit tiles leave a 2-unit gap.
        PlayerPrefs.SetInt("LevelM1", 17);
        Enter(1, "Cont");
        // Up to 600 frames of about 1/60 s are stepped until no tile centre is within 1.5 of the
        // lane at x 0, leaving the gap under the dart.
        var tiles = Engine.Active.Where(o => o.name.StartsWith("Tile")).ToArray();
        for (int i = 0; i < 600 && tiles.Any(t => Math.Abs(t.transform.position.x) < 1.5f); i++)
            Do("wait 0.017");
        Do("tap", "wait 0.3");
        var dart = Named("ball").Single().transform;
        // After 0.3 s the dart is still unparented, waiting over the gap.
        Assert.Null(dart.parent);
        for (int i = 0; i < 300 && dart.parent == null; i++)
            Do("wait 0.017");
        // Once it sticks, the tile it joined has its centre within 1 unit of the dart.
        Assert.InRange(dart.parent.position.x - dart.position.x, -1f, 1f);
    }

    [Fact]
    public void TheTargetTurnsAtFourAndAHalfTimesTheStageSpeedAndItsCycle()
    {
        // Stage 6: speed -18, then -15 from 1.2 s and -12 from 2.4 s.
        PlayerPrefs.SetInt("LevelM3", 6);
        Enter(3, "Cont");
        // The banner line is searched only in output printed after the latest load of this scene.
        Assert.Contains("ads: banner", Said.Substring(Said.LastIndexOf("scene: InGameM3")));
        Do("tap", "wait 0.3");
        var dart = Named("DartS").Single().transform;
        var centre = GameObject.Find("Target").transform.position;
        // The dart's angle around the target centre, in degrees, from atan2.
        double Angle() => Math.Atan2(dart.position.y - centre.y, dart.position.x - centre.x) * 180 / Math.PI;
        double Turn(string wait)
        {
            var before = Angle();
            Do(wait);
            return Angle() - before;
        }
        // Window from about 0.3 s to 1.1 s: 4.5 × 18 = 81 degrees per second, so 81 × 0.8 = 64.8
        // degrees.
        Assert.Equal(81 * 0.8, Turn("wait 0.8"), 1.0);
        Do("wait 0.2");
        // Window from about 1.3 s to 2.3 s: 4.5 × 15 = 67.5 degrees in one second.
        Assert.Equal(67.5, Turn("wait 1"), 1.0);
        Do("wait 0.2");
        // Window from about 2.5 s to 3.3 s: 4.5 × 12 = 54, so 43.2 degrees; each window lies
        // within one speed of the cycle.
        Assert.Equal(54 * 0.8, Turn("wait 0.8"), 1.0);
    }
}

public class ColouredTilesTests : Play
{
    /// <summary>
    /// The current stage's LevelHandler, indexed by the saved LevelM2.
    /// </summary>
    static LevelHandler Level() =>
        GameObject.Find("GameManager").GetComponent<GameManagerC>().levels[PlayerPrefs.GetInt("LevelM2")].GetComponent<LevelHandler>();

    /// <summary>Waits until a tile of that colour is where, 12 frames on when the dart arrives, its
    /// centre stands offset from the lane.</summary>
    static void Aim(Color colour, float offset)
    {
        for (int frame = 0; frame < 600; frame++)
        {
            // A tile counts when its colour matches and its x less 0.4 is within one frame's step,
            // 1/60, of the offset.
            if (Engine.Active.Any(o => o.name.StartsWith("Tile") && o.GetComponent<Renderer>().material.color == colour
                && Math.Abs(o.transform.position.x - 0.4f - offset) < 1 / 60f))
                return;
            Do("wait 0.017");
        }
        Assert.Fail("no tile of that colour came");
    }

    [Fact]
    public void EachDartThrownAtATileOfItsColourWinsTheStage()
    {
        Enter(2);
        var colours = Level().levelMat;
        for (int i = 0; i < 10; i++)
        {
            // Darts that share a tile stick half a unit apart.
            Aim(colours[i % 3].color, i / 3 * 0.5f - 0.75f);
            Do("tap");
            // Ten darts count the counter down from 10 to 0.
            Assert.Equal((9 - i).ToString(), Count);
        }
        Do("wait 2");
        Assert.DoesNotContain("sound: LevelFail", Said);
        Assert.Equal("LevelComplete", Host.scene);
    }

    [Fact]
    public void ADartOnATileOfAnotherColourFails()
    {
        Enter(2);
        // The first dart takes colour 0, so aiming it at a colour-1 tile must fail.
        Aim(Level().levelMat[1].color, 0);
        Do("tap", "wait 0.3");
        Assert.Contains("sound: LevelFail", Said);
        Do("wait 0.5");
        Assert.Equal("LevelFail", Host.scene);
    }

    [Fact]
    public void DartsTakeTheColoursInTurnAndTheDummyShowsTheNext()
    {
        Enter(2);
        var colours = Level().levelMat.Select(m => m.color).ToArray();
        var dummy = Level().dummyDart.GetComponent<Renderer>().materials;
        Assert.Equal(colours[0], dummy[0].color);
        for (int i = 0; i < 4; i++)
        {
            Do("tap");
            var darts = Named("Dart").Select(d => d.GetComponent<Renderer>().materials).ToArray();
            Assert.Equal(i + 1, darts.Length);
            for (int j = 0; j <= i; j++)
                Assert.Equal(new[] { colours[j % 3], colours[j % 3] }, new[] { darts[j][0].color, darts[j][4].color });
            // The dummy then shows the colour the next dart will take.
            Assert.Equal(new[] { colours[(i + 1) % 3], colours[(i + 1) % 3] }, new[] { dummy[0].color, dummy[4].color });
        }
    }

    [Fact]
    public void TilesMoveAtTheStageSpeedAndMirrorPastTheBound()
    {
        // Stage 6 runs right at 2, then at 3.5 from 2.5 s on; a tile past 6 goes to -6.
        PlayerPrefs.SetInt("LevelM2", 6);
        Enter(2, "Cont");
        var tile = GameObject.Find("Tile5").transform;
        Do("wait 0.6");
        // After 0.6 s, Tile5 has passed 6 and mirrored to just past -6.
        Assert.InRange(tile.position.x, -6f, -5.7f);
        var before = tile.position.x;
        Do("wait 1");
        // Between 0.6 s and 1.6 s it moves about 2 units.
        Assert.Equal(2, tile.position.x - before, 0.1);
        Do("wait 1.5");
        before = tile.position.x;
        Do("wait 1");
        // From 3.1 s, past the 2.5 s change, it moves about 3.5 units in one second.
        Assert.Equal(3.5, tile.position.x - before, 0.1);
    }
}

public class HomeButtonTests : Play
{
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void HomeThrowsNothingAndLoadsTheMenu(int mode)
    {
        Enter(mode);
        // The counter text is kept so the check can show Home threw no dart.
        var count = GameObject.Find("DartCount").GetComponent<GUIText>();
        var before = count.text;
        Do("home");
        Assert.Equal(before, count.text);
        Assert.Equal("Menu", Host.scene);
    }
}
