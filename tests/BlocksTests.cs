using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class BlocksTests
{
    // Seeds whose pieces come in this order: 1 O I S L, 5 T O O, 18 I I T.
    static Model Map { get { return Get<Model>("Model"); } }

    // Blocks already fallen at these cells.
    static void Fallen(params (int, int)[] at)
    {
        var heap = new GameObject("Heap");
        foreach (var (x, y) in at)
        {
            var b = new GameObject("Block") { tag = "Block" };
            b.transform.SetParent(heap.transform);
            b.transform.position = new Vector3(x, y, 0);
            b.AddComponent<SpriteRenderer>();
        }
        Map.PlaceShap(heap.transform);
    }

    [Fact]
    public void WaitsPausedUntilStartThenPausesAndContinues()
    {
        Game(1);
        Do("wait 1");
        Assert.Equal(0, Count());
        Do("click Start", "wait 1.1");
        Assert.Equal("暂停", Text("pauText"));
        Assert.True(Count() > 0);
        Do("click Start");
        Assert.Equal("继续", Text("pauText"));
        string[] still = Field();
        Do("wait 2");
        Assert.Equal(still, Field());
        Do("click Start", "wait 1.1");
        Assert.NotEqual(still, Field());
    }

    [Fact]
    public void PieceFallsARowAStepAndTheNextComesFromThePreview()
    {
        Game(1, seed: 1);
        Assert.Equal("I", Sprite("NextShape"));
        Do("click Start", "wait 0.1");
        Assert.True(At(4, 19) && At(5, 19) && !At(4, 18));
        Do("wait 1");
        Assert.True(At(4, 19) && At(4, 18) && !At(4, 17));
        Do("wait 1");
        Assert.True(At(4, 17) && !At(4, 19));
        Do("click Up", "wait 0.5");
        Assert.True(At(3, 19) && At(6, 19));
        Assert.Equal("S", Sprite("NextShape"));
    }

    [Fact]
    public void LeftRightAndRotateMoveThePieceButNotThroughAWall()
    {
        Game(1, seed: 18);
        Do("click Start", "wait 0.1", "click Left");
        Assert.True(At(2, 19) && At(5, 19) && !At(6, 19));
        Do("press Right", "wait 0.1");
        Assert.True(At(2, 19));
        Do("wait 0.5", "release Right");
        Assert.True(At(6, 19) && At(9, 19));
        Do("wait 0.3", "click Rotate");
        Assert.True(At(7, 19) && At(7, 16) && !At(6, 18));
        Do("press Right", "wait 0.5", "release Right", "click Rotate");
        Assert.True(At(9, 19) && At(9, 16) && !At(8, 19));
    }

    [Fact]
    public void UpDropsAndShakesTheCameraHoldingDownFallsFaster()
    {
        Game(1, seed: 1);
        Do("click Start", "wait 0.1", "click Up", "wait 0.5");
        Assert.True(At(4, 0) && At(5, 1));
        Assert.True(Get<Animation>("Main Camera").isPlaying);
        Do("wait 1.1", "press Down", "wait 0.8");
        Assert.True(Field().Take(8).All(r => !r.Contains('#')));
        Do("release Down", "wait 1");
        Assert.False(Get<Animation>("Main Camera").isPlaying);
    }

    [Fact]
    public void FullRowsClearForAHundredEachAndTheRowsAboveComeDown()
    {
        Game(1, seed: 18);
        Fallen((0, 0), (1, 0), (2, 0), (7, 0), (8, 0), (9, 0), (0, 1), (0, 2));
        Do("click Start", "wait 0.1", "click Up", "wait 0.5");
        Assert.True(At(0, 0) && At(0, 1) && !At(0, 2) && !At(1, 0));
        Assert.Equal(100, Score());
        Assert.Equal(100, Score("Max"));
        Assert.Equal(100, PlayerPrefs.GetInt("PlayerMaxScore"));
        Do("click Again", "wait 0.1");
        Assert.Equal(0, Score());
        Assert.Equal(100, Score("Max"));
    }

    [Fact]
    public void TheLevelRisesEveryThousandPointsAndTheStepShortens()
    {
        Game(1, seed: 5);
        Do("click Start", "wait 0.1");
        Data.Instance.Score = 7000;
        Do("click Up", "wait 2");
        Assert.Equal(8, Number("Speedgewei"));
        Assert.True(Field().Take(4).All(r => r.Substring(4, 2) == ".."));
        Assert.Contains("##", string.Concat(Field().Take(15)));
    }

    [Fact]
    public void APieceRestingInRowEighteenEndsTheGameAndTheBoardShowsTheScore()
    {
        Game(1, seed: 1);
        Fallen((4, 17));
        Data.Instance.Score = 3000;
        Do("click Start", "wait 1.5");
        Assert.True(Data.Instance.isOver);
        Assert.True(Playing("over"));
        Do("wait 1");
        Assert.True(Count() > 50);
        Assert.Equal("3000", Text("No8"));
        Do("wait 5");
        Assert.Equal(200, Count());
    }

    [Fact]
    public void TheBoardStartsWithItsScoresHighestFirstAndTakesOnlyABetterOne()
    {
        Game(1);
        PHB board = Data.Instance.phb_.GetComponent<PHB>();
        Data.Instance.phb_.SetActive(true);
        Do("wait 0.05");
        Assert.Equal(new[] { "60000", "40000", "20000", "10000", "8000", "5000", "4000", "2000" }, board.Num.Select(t => t.text));
        board.ChaRu(9000);
        board.ChaRu(1000);
        Assert.Equal(new[] { "60000", "40000", "20000", "10000", "9000", "8000", "5000", "4000" }, board.Num.Select(t => t.text));
    }

    [Fact]
    public void AtNinetyNineThousandTheSurpriseShowsAndFadesIn()
    {
        Game(1, seed: 1);
        Do("click Start", "wait 0.1");
        Data.Instance.Score = 99000;
        Do("click Up", "wait 0.5");
        Assert.True(Shown("Surprise"));
        Do("wait 1");
        Assert.True(Get<UnityEngine.UI.Image>("Surprise/man").color.a > 0);
    }

    [Fact]
    public void MuteSilencesAgainRestartsMenuReturnsExitAndBackKeyQuit()
    {
        Game(1);
        Do("click Mute", "click Start", "wait 0.1", "click Left");
        Assert.Equal("声音", Text("MuteLabel"));
        Assert.False(Playing("Left"));
        Do("click Mute", "click Left");
        Assert.True(Playing("Left"));
        Do("click Again", "wait 1");
        Assert.Equal(2, Scene);
        Assert.Equal(0, Count());
        Do("click Menu", "wait 0.1");
        Assert.Equal(1, Scene);
        Game(1);
        Do("click Exit");
        Assert.True(Engine.HasQuit);
        Game(1);
        Do("key Escape");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void WallsAndBlocksStopAMove()
    {
        Game(1, seed: 18);
        Fallen((2, 19));
        Do("click Start", "wait 0.1", "click Left");
        Assert.True(At(3, 19) && At(6, 19));
    }

    [Fact]
    public void NineQuickTurnsKeepTheNextPieceAndPlaySprAtGameOverEightDoNot()
    {
        foreach (int taps in new[] { 8, 9 })
        {
            Game(1, seed: 1);
            for (int i = 0; i < taps; i++) Do("click Rotate");
            Do("click Start", "wait 0.1", "click Up", "wait 0.5");
            Assert.Equal(taps == 9 ? "I" : "S", Sprite("NextShape"));
            Fallen((4, 17));
            Do("wait 2.5");
            Assert.True(Data.Instance.isOver);
            Assert.Equal(taps == 9, Playing("spr"));
        }
    }
}
