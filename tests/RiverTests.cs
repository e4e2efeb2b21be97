/*
 * Exercises the river crossing game. Lanes of water pieces slide sideways and wrap, the player
 * moves one cell per click within the banks, reaching row 12 scores, and stepping onto a piece
 * costs a life. Piece finds a water component at an exact position, Safe builds on it to look
 * ahead in a lane, and Cross climbs using Safe until the far bank or a game over. Tests read the
 * grid with Field and At, and read lives and best scores from PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RiverTests
{
    static Vector3 Frog { get { return GameObject.Find("Player").transform.position; } }

    static water Piece(float x, float y)
    {
        // Matches the position exactly, so it finds a piece only at whole grid coordinates and
        // returns null when none sits there.
        return Engine.Objects.Where(o => o.tag == "water").Select(o => o.GetComponent<water>())
            .FirstOrDefault(w => w.transform.position == new Vector3(x, y, 0));
    }

    // A cell of a lane is safe for a step when no piece is on it or about to slide onto it.
    static bool Safe(float x, float y)
    {
        // Reads the lane's slide direction from the first piece found in row y, so the row must
        // hold at least one piece.
        water next = Engine.Objects.Where(o => o.tag == "water" && o.transform.position.y == y).Select(o => o.GetComponent<water>()).First();
        // Checks the cell itself and the cell x + Dri_. At the edges it checks the cell across the
        // wrap instead: 0 for x 9 and 9 for x 0.
        return Piece(x, y) == null && Piece(x + next.Dri_, y) == null && Piece(x == 9 ? 0 : x == 0 ? 9 : x + next.Dri_, y) == null;
    }

    // Goes up whenever the lane ahead is safe, as a careful player would.
    static void Cross()
    {
        Until(() =>
        {
            // Row 12 is the far bank; Until stops trying after 30.
            if (Frog.y == 12 || Data_water.Instance.isOver) return true;
            // From row 10 the next step lands on the bank, so it is taken without a lane check.
            if (Frog.y == 10 || Safe(Frog.x, Frog.y + 2)) Do("click Up");
            return false;
        }, 30);
    }

    [Fact]
    public void LanesSlideAndWrapAndStopWhilePaused()
    {
        Game(5);
        string lane = Field()[17];
        Do("wait 0.8");
        // Row 17 shifts one cell left in 0.8 s, its first cell wrapping to the end; row 15 shifts
        // right in 0.6 s, its last cell wrapping to the front.
        Assert.Equal(lane.Substring(1) + lane[0], Field()[17]);
        string other = Field()[15];
        Do("wait 0.6");
        Assert.Equal(other[9] + other.Substring(0, 9), Field()[15]);
        Do("click Pause");
        string[] still = Field();
        Do("wait 2");
        // Only the first row may still change while paused.
        Assert.Equal(still.Skip(1), Field().Skip(1));
    }

    [Fact]
    public void MovesKeepWithinTheBanksNotWhilePausedAndThePlayerBlinks()
    {
        Game(5);
        Do("click Down");
        // Down on the starting bank keeps the player at (5,0); six Lefts stop at x 0 and ten
        // Rights stop at x 9.
        Assert.Equal(new Vector3(5, 0, 0), Frog);
        for (int i = 0; i < 6; i++) Do("click Left");
        Assert.Equal(new Vector3(0, 0, 0), Frog);
        for (int i = 0; i < 10; i++) Do("click Right");
        Assert.Equal(new Vector3(9, 0, 0), Frog);
        // While paused, Left and Up are ignored; after unpausing, Up moves the player two units to
        // y 2.
        Do("click Pause", "click Left", "click Up");
        Assert.Equal(new Vector3(9, 0, 0), Frog);
        Do("click Pause", "click Up");
        Assert.Equal(new Vector3(9, 2, 0), Frog);
        Game(5);
        // Cell (5,0) is sampled every 0.02 s for 0.3 s and must be seen both lit and dark.
        var seen = Enumerable.Range(0, 15).Select(i => { Do("wait 0.02"); return At(5, 0); }).ToList();
        Assert.Contains(true, seen);
        Assert.Contains(false, seen);
    }

    [Fact]
    public void ReachingTheFarBankLeavesAMarkScoresFiftyAndStartsAgain()
    {
        Game(5);
        Cross();
        Assert.Equal(12, Frog.y);
        // After the player returns to (5,0), a mark stays at this x on row 12 and 50 points go to
        // the score, the best and waterMaxScore.
        float x = Frog.x;
        Do("wait 0.15");
        Assert.Equal(new Vector3(5, 0, 0), Frog);
        Assert.True(At((int)x, 12));
        Assert.Equal(50, Score());
        Assert.Equal(50, Score("Max"));
        Assert.Equal(50, PlayerPrefs.GetInt("waterMaxScore"));
    }

    [Fact]
    public void TouchingWaterCostsALifeAndTheLastEndsTheGame()
    {
        Game(5);
        // Waits up to 5 s for a piece at (5,2), then steps onto it.
        Assert.True(Until(() => Piece(5, 2) != null, 5));
        Do("click Up");
        Assert.True(Data_water.Instance.isOver && Shown("overimage"));
        Assert.True(At(5, 2) && At(6, 3));
        Do("wait 0.02");
        // Lives fall from 4 to 3 within 0.02 s, and after 0.85 s more the player is back at the
        // start with the game running.
        Assert.Equal(3, PlayerPrefs.GetInt("water_life"));
        Assert.Equal(3, Number("life"));
        Do("wait 0.85");
        Assert.Equal(new Vector3(5, 0, 0), Frog);
        Assert.False(Data_water.Instance.isOver || Shown("overimage"));
        // With one life left the next fall loads scene 6 within 0.75 s, then scene 1 within 0.2 s.
        PlayerPrefs.SetInt("water_life", 1);
        Assert.True(Until(() => Piece(5, 2) != null, 5));
        Do("click Up", "wait 0.75");
        Assert.Equal(6, Scene);
        Assert.True(Until(() => Scene == 1, 0.2f));
    }

    [Fact]
    public void PauseAgainMuteAndTheBackKey()
    {
        Game(5);
        // Again clears the pause and restores four lives.
        Do("click Pause", "click Again", "wait 0.1");
        Assert.False(Data_water.Instance.isPause);
        Assert.Equal(4, Number("life"));
        Do("click Mute");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerIsMute"));
        Assert.Equal("静音", Text("AudiText"));
        Do("click Up");
        // While muted, the Up sound does not play.
        Assert.False(Playing("Up"));
        Do("click Mute");
        Assert.Equal("声音", Text("AudiText"));
        Do("key Escape");
        Assert.True(Engine.HasQuit);
    }
}
