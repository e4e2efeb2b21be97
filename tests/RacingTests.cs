/*
 * Drives the racing game through the shared Play helpers and checks its rules. These cover the
 * scrolling walls and road, enemy cars and their scoring, lane changes, the sixty-second speed
 * steps, pausing, crashes and lives, and the Again, Menu and back-key controls. Each test starts a
 * fresh game with Game, then advances time or input with Do. It reads the field as rows of text,
 * and reads the state through Data2, PlayerPrefs and the on-screen digits.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RacingTests
{
    /// <summary>
    /// Vertical position of the road's parent transform; its drop over a wait measures how far the
    /// road has scrolled.
    /// </summary>
    static float RoadY { get { return Data2.Instance.Parent.position.y; } }

    [Fact]
    public void WallsScrollWithAGapEveryThirdRowAndSpeedMakesTheRoadFaster()
    {
        Game(2, seed: Road.Right);
        Do("wait 6");
        string side = string.Concat(Field().Select(r => r[0]));
        // Every group of three rows in column 0 holds exactly one gap, in any phase, so the wall
        // pattern repeats every third row.
        Assert.Matches("^(##\\.|#\\.#|\\.##)+", side);
        // Column 9 must match column 0 row for row, so both side walls scroll in step.
        Assert.Equal(side, string.Concat(Field().Select(r => r[9])));
        Assert.True(Data2.Instance.listwall.All(w => w.transform.position.y >= 0));
        float y = RoadY;
        Do("wait 1");
        // Without Speed the road drops 3 to 4 units in one second; after one more second with
        // Speed held, the total drop from y is 15 to 25.
        Assert.InRange(y - RoadY, 3, 4);
        Do("press Speed", "wait 1", "release Speed");
        Assert.InRange(y - RoadY, 15, 25);
    }

    [Fact]
    public void CarsComeDownALaneTheNextAtRowSevenAndEachThatLeavesScoresTen()
    {
        Game(2, seed: Road.Right);
        Do("wait 0.1");
        // At 0.1 s the first car occupies (6,19) and (5,17), and the other lane at (3,19) is still
        // empty.
        Assert.True(At(6, 19) && At(5, 17) && !At(3, 19));
        Do("wait 3.2");
        Assert.Single(Engine.Objects, o => o.tag == "Enemy");
        Do("wait 0.4");
        // The second car appears between 3.3 s and 3.7 s.
        Assert.Equal(2, Engine.Objects.Count(o => o.tag == "Enemy"));
        Do("wait 3.5");
        // By 7.2 s a car has left, and the score, the shown best and the saved CarMaxScore all
        // read 10, while the speed digits stay at 1.
        Assert.Equal(10, Score());
        Assert.Equal(10, Score("Max"));
        Assert.Equal(10, PlayerPrefs.GetInt("CarMaxScore"));
        Assert.Equal(1, Number("Speedshiwei", "Speedgewei"));
    }

    [Fact]
    public void LeftAndRightSwitchLanesButNotWhilePaused()
    {
        Game(2, seed: Road.Right);
        Do("click Right");
        Assert.Equal(6, Road.PlayerX);
        Do("click Pause", "click Left");
        Assert.Equal(6, Road.PlayerX);
        Do("click Pause", "click Left");
        Assert.Equal(3, Road.PlayerX);
    }

    [Fact]
    public void EverySixtySecondsTheSpeedRisesAndTheRoadIsCleared()
    {
        Game(2, seed: Road.Right);
        // After 59.5 s the time scale is still 1; another 0.6 s crosses sixty seconds, so the time
        // scale and the speed digits become 2, one enemy is left above y 10 and the game
        // continues.
        Road.Drive(59.5f);
        Assert.Equal(1, Time.timeScale);
        Road.Drive(0.6f);
        Assert.Equal(2, Time.timeScale);
        Assert.Equal(2, Number("Speedshiwei", "Speedgewei"));
        Assert.True(Engine.Objects.Single(o => o.tag == "Enemy").transform.position.y > 10);
        Assert.False(Data2.Instance.GameOver);
    }

    [Fact]
    public void PauseStopsEverythingAndItsLabelSaysContinue()
    {
        Game(2, seed: Road.Right);
        Do("wait 1", "click Pause");
        // Pausing shows the continue label and freezes the field for two seconds; unpausing
        // restores the pause label and the field moves again.
        Assert.Equal("继续", Text("text_"));
        string[] still = Field();
        Do("wait 2");
        Assert.Equal(still, Field());
        Do("click Pause", "wait 1");
        Assert.Equal("暂停", Text("text_"));
        Assert.NotEqual(still, Field());
    }

    [Fact]
    public void ACrashCostsALifeAndRestartsKeepingTheScoreUntilTheLastLife()
    {
        Game(2, seed: Road.Left);
        // Score reads this preset 30 after the restart.
        Data2.Instance.CarMaxScore = 30;
        Do("wait 5");
        Assert.True(Data2.Instance.GameOver);
        Assert.False(Shown("Player"));
        Assert.True(Playing("crash"));
        // The crash is drawn at (3,2), (2,1) and (4,3) while the player is hidden.
        Assert.True(At(3, 2) && At(2, 1) && At(4, 3));
        Do("wait 3");
        Assert.Equal(3, PlayerPrefs.GetInt("Life"));
        Assert.Equal(3, Number("LifeImage"));
        Assert.Equal(30, Score());
        Assert.True(Shown("Player"));
        // With one saved life the next crash is the last: within eight seconds scene 1 loads with
        // the time scale back at 1.
        PlayerPrefs.SetInt("Life", 1);
        Do("wait 8");
        Assert.Equal(1, Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void AgainRestartsMenuReturnsAtNormalSpeedAndTheBackKeyQuits()
    {
        Game(2, up: 2, seed: Road.Right);
        // Here up: 2 gives a starting time scale of 3.
        Assert.Equal(3, Time.timeScale);
        Data2.Instance.CarMaxScore = 50;
        // Again zeroes the score, shows four lives and resets the time scale to 1.
        Do("click Again", "wait 0.1");
        Assert.Equal(0, Score());
        Assert.Equal(4, Number("LifeImage"));
        Assert.Equal(1, Time.timeScale);
        Game(2, up: 2);
        Do("click Menu", "wait 0.1");
        Assert.Equal(1, Scene);
        Assert.Equal(1, Time.timeScale);
        Game(2);
        Do("key Escape");
        Assert.True(Engine.HasQuit);
    }
}
