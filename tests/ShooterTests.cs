/*
 * Covers the block shooter. Rows of blocks enter at the top and step down, the gun moves while a
 * direction is held, and it shoots while Fire is held. The tests check a hit, a block reaching the
 * bottom, the speed setting and the controls. They read the grid with Field and At and count live
 * bullets by their clone name.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class ShooterTests
{
    static float GunX { get { return GameObject.Find("Player3").transform.position.x; } }

    static int Bullets { get { return Engine.Objects.Count(o => o.name == "Bull(Clone)"); } }

    [Fact]
    public void ARowAppearsAtTheTopAndAllMoveDownAStepAtTheChosenSpeed()
    {
        // With up: 4, the first step comes between 0.9 s and 1.05 s and a second follows by 1.55
        // s; each step moves the top row down one place.
        Game(3, up: 4);
        string top = Field()[0];
        Assert.Contains("#", top);
        Do("wait 0.9");
        Assert.Equal(top, Field()[0]);
        Assert.DoesNotContain("#", Field()[1]);
        Do("wait 0.15");
        Assert.Equal(top, Field()[1]);
        Do("wait 0.5");
        Assert.Equal(top, Field()[2]);
    }

    [Fact]
    public void HoldingLeftOrRightMovesTheGunWithinTheFieldAndHoldingFireShoots()
    {
        Game(3);
        // 0.1 s of Left puts the gun at 2, and holding on stops it at 0; a second of Right stops
        // it at 9.
        Do("press Left", "wait 0.1");
        Assert.Equal(2, GunX);
        Do("wait 0.5", "release Left");
        Assert.Equal(0, GunX);
        Do("press Right", "wait 1", "release Right");
        Assert.Equal(9, GunX);
        Do("press Fire", "wait 0.2");
        // 0.2 s of held Fire gives 3 or 4 bullets in flight, and all are gone 0.5 s after release.
        Assert.InRange(Bullets, 3, 4);
        Do("release Fire", "wait 0.5");
        Assert.Equal(0, Bullets);
    }

    [Fact]
    public void ABulletThatMeetsABlockDestroysBothForFivePoints()
    {
        // With seed 1 a block sits at (4,19); 0.3 s of fire removes it for 5 points in the score,
        // the best and Game3MaxScore.
        Game(3, seed: 1);
        Assert.True(At(4, 19));
        Do("press Fire", "wait 0.3", "release Fire");
        Assert.False(At(4, 19));
        Assert.Equal(5, Score());
        Assert.Equal(5, Score("Max"));
        Assert.Equal(5, PlayerPrefs.GetInt("Game3MaxScore"));
    }

    [Fact]
    public void TheChosenSpeedShowsAndRisesUnderItsOwnKey()
    {
        Game(3, up: 2);
        Assert.Equal(3, Number("Speedshiwei", "Speedgewei"));
        // Lowering Time60 to 0.5 lets the 0.6 s wait reach the rise: speed 3 becomes 4, saved
        // under HitBlockSpeed while StarSpeed stays 0, and a saved 9 is not raised.
        Data3.Instance.Time60 = 0.5f;
        Do("wait 0.6");
        Assert.Equal(4, Number("Speedshiwei", "Speedgewei"));
        Assert.Equal(4, PlayerPrefs.GetInt("HitBlockSpeed"));
        Assert.Equal(0, PlayerPrefs.GetInt("StarSpeed"));
        PlayerPrefs.SetInt("HitBlockSpeed", 9);
        Data3.Instance.Time60 = 0.5f;
        Do("wait 0.6");
        Assert.Equal(9, PlayerPrefs.GetInt("HitBlockSpeed"));
    }

    [Fact]
    public void ABlockAtTheBottomCostsALifeKeepingTheScoreUntilTheLast()
    {
        Game(3, seed: 1);
        // A block reaches the bottom by 17.5 s; 1.1 s later lives drop from 4 to 3 while the score
        // of 5 is kept.
        Do("press Fire", "wait 0.3", "release Fire", "wait 17.2");
        Assert.True(Data3.Instance.isDie);
        Do("wait 1.1");
        Assert.Equal(3, PlayerPrefs.GetInt("HitBlock"));
        Assert.Equal(3, Number("Life"));
        Assert.Equal(5, Score());
        Assert.False(Data3.Instance.isDie);
        PlayerPrefs.SetInt("HitBlock", 1);
        // With one life left, the next loss within 19.5 s loads scene 1 and HitBlock stays at 1.
        Do("wait 19.5");
        Assert.Equal(1, Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("HitBlock"));
    }

    [Fact]
    public void PauseAgainMuteAndTheBackKey()
    {
        Game(3);
        Do("click Pause");
        Assert.Equal("继续", Text("pauText"));
        string[] still = Field();
        // A held Left while paused leaves the field unchanged.
        Do("press Left", "wait 1", "release Left");
        Assert.Equal(still, Field());
        // Again zeroes the score and restores four lives.
        Do("click Pause", "press Fire", "wait 0.5", "release Fire", "click Again", "wait 0.1");
        Assert.Equal(0, Score());
        Assert.Equal(4, Number("Life"));
        Do("click Mute", "press Left");
        Assert.Equal("声音", Text("MuteLabel"));
        // While muted, pressing Left does not play the push sound.
        Assert.False(Playing("push"));
        Do("key Escape");
        Assert.True(Engine.HasQuit);
    }
}
