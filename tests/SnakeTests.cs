/*
 * Checks the snake game. The head advances a cell per timed step with the body following, turns
 * apply at once except a straight reversal, food grows the snake and scores, speed tiers follow
 * the score, and leaving the field or biting itself ends the game. Snake and Head read Snake_Data
 * directly. Eat steers by clicking until the length grows or the snake dies. Direction ids here
 * are 1 Up, 2 Down, 3 Left and 4 Right.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class SnakeTests
{
    static Snake_Data Snake { get { return Snake_Data.Instance; } }

    static Vector3 Head { get { return Snake.snakes[0].position; } }

    // Steers to the food, as a player would, until it is eaten.
    static void Eat()
    {
        // Length before eating, compared each round to detect growth.
        int length = Snake.length;
        Until(() =>
        {
            Vector3 d = GameObject.Find("Food").transform.position - Head;
            // Prefers closing the horizontal gap: with food at +2 x and +3 y the wanted way is 4,
            // and only when x matches does it pick 1 or 2.
            int way = d.x > 0 ? 4 : d.x < 0 ? 3 : d.y > 0 ? 1 : 2;
            // The table maps each direction to its reverse (1 and 2, 3 and 4); a wanted way that
            // is neither current nor reverse is clicked directly.
            if (way != Snake.Dric_ID && way != new[] { 0, 2, 1, 4, 3 }[Snake.Dric_ID])
                Do("click " + new[] { "", "Up", "Down", "Left", "Right" }[way]);
            else if (way != Snake.Dric_ID) Do("click " + (way > 2 ? "Up" : "Left"));
            return Snake.length > length || Snake.isDie;
        }, 30);
    }

    [Fact]
    public void TheSnakeMovesACellEachStepItsBodyFollowing()
    {
        Game(6);
        // The head is still at (4,5) at 0.95 s and has stepped by 1 s, lighting (4,4) to (4,6); by
        // 1.5 s the cells are (4,5) to (4,7).
        Do("wait 0.95");
        Assert.Equal(new Vector3(4, 5, 0), Head);
        Do("wait 0.05");
        Assert.True(At(4, 6) && At(4, 5) && At(4, 4) && !At(4, 3));
        Do("wait 0.5");
        Assert.True(At(4, 7) && At(4, 5) && !At(4, 4));
    }

    [Fact]
    public void ATurnComesAtOnceButNeverStraightBackAndSpeedHalvesTheStep()
    {
        Game(6);
        // Right shows within 0.02 s at (5,5); Left is the reverse and is ignored, so the head
        // reaches (6,5); going Up with Speed held ends at (6,9) after 1.1 s.
        Do("click Right", "wait 0.02");
        Assert.Equal(new Vector3(5, 5, 0), Head);
        Do("click Left", "wait 0.5");
        Assert.Equal(new Vector3(6, 5, 0), Head);
        Do("click Up", "press Speed", "wait 1.1");
        Assert.Equal(new Vector3(6, 9, 0), Head);
    }

    [Fact]
    public void EatingTheFoodScoresAHundredAndGrowsTheTail()
    {
        Game(6);
        Eat();
        // One meal gives 100 points and a fourth segment, shown in the digits and saved as
        // SnakeMaxScore; then the food leaves (6,12) and blinks, its alpha seen at both 0 and 255.
        Assert.Equal(100, Snake.score);
        Assert.Equal(4, Snake.snakes.Count);
        Assert.Equal(4, Number("LenShi", "LenGe"));
        Assert.Equal(100, Number("ScoreQian", "ScoreBai", "ScoreShi", "ScoreGe"));
        Assert.Equal(100, PlayerPrefs.GetInt("SnakeMaxScore"));
        Assert.NotEqual(new Vector3(6, 12, 0), GameObject.Find("Food").transform.position);
        var seen = Enumerable.Range(0, 20).Select(i => { Do("wait 0.02"); return GameObject.Find("Food").GetComponent<SpriteRenderer>().color.a; }).ToList();
        Assert.Contains((byte)0, seen);
        Assert.Contains((byte)255, seen);
    }

    [Fact]
    public void TheSpeedRisesAtItsScores()
    {
        Game(6);
        // Each tuple sets a score and expects the speed digits and step time it leads to, for
        // example 2800 points giving speed 5 and a 0.1 s step.
        foreach (var (score, speed, step) in new[] { (300, 2, 0.4f), (2800, 5, 0.1f), (8000, 9, 0.05f) })
        {
            Snake.score = score;
            Do("wait 0.02");
            Assert.Equal(speed, Number("SpeedShi", "SpeedGe"));
            Assert.Equal(step, Snake.timerFlag);
        }
    }

    [Fact]
    public void LeavingTheFieldOrBitingItselfKillsTheSnake()
    {
        Game(6);
        // Heading left from the start leaves the field within 2.2 s; the death sprite and sound
        // show, and scene 1 follows within 0.6 s.
        Do("click Left", "wait 2.2");
        Assert.True(Snake.isDie && Shown("diespr_"));
        Assert.True(Playing("over"));
        Assert.True(Until(() => Scene == 1, 0.6f));
        // Seed 4 and two meals give at least five segments, so three turns 0.04 s apart loop the
        // head back onto the body.
        Game(6, seed: 4);
        Eat();
        Eat();
        Assert.True(Snake.length >= 5);
        int way = Snake.Dric_ID;
        foreach (string turn in way < 3 ? new[] { "Right", way == 1 ? "Down" : "Up", "Left" } : new[] { "Up", way == 4 ? "Left" : "Right", "Down" })
            Do("click " + turn, "wait 0.04");
        Assert.True(Snake.isDie);
    }

    [Fact]
    public void DigitsPauseAgainMuteAndTheBackKey()
    {
        Game(6);
        // A two-second pause leaves the head at its start (4,5).
        Do("click Pause", "wait 2");
        Assert.Equal(new Vector3(4, 5, 0), Head);
        Do("click Pause", "wait 1.5", "click Mute");
        Assert.True(Head.y > 6);
        Assert.Equal("静音", Text("AudiText"));
        Do("click Up");
        Assert.False(Playing("Up"));
        // Again carries this 400 into the best digits while resetting the head to (4,5) and the
        // score digits to 0.
        Snake.score = 400;
        Do("click Again", "wait 0.1");
        Assert.Equal(new Vector3(4, 5, 0), Head);
        Assert.Equal(0, Number("ScoreBai", "ScoreShi", "ScoreGe"));
        Assert.Equal(400, Number("Maxbaiwei", "Maxshiwei", "Maxgewei"));
        Do("key Escape");
        Assert.True(Engine.HasQuit);
    }
}
