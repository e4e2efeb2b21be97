/*
 * Tests the tank game. The level chosen with up sets the wall layout and level digits, and four
 * enemies hold the corners while a pool of twenty refills them. The player tank turns and moves
 * under held keys, bullets break walls and score on tanks, lives restart the round, and a boss
 * appears once the score reaches a thousand. State is read from Data_home, the Player object and
 * tag counts via Tagged. Some steps call EnemyDie or BeInjured directly to reach a case quickly.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class TankTests
{
    static Transform Tank { get { return GameObject.Find("Player").transform; } }

    static Data_home Home { get { return Data_home.Instance; } }

    [Fact]
    public void TheChosenLevelShowsAndSetsTheWalls()
    {
        // The wall counts repeat every four levels: levels 1 and 5 have none, 2 and 6 have twelve,
        // 3 has twenty and 4 has eight.
        foreach (var (level, walls) in new[] { (1, 0), (2, 12), (3, 20), (4, 8), (5, 0), (6, 12) })
        {
            Game(4, up: level - 1);
            Assert.Equal(walls, Tagged("wall"));
            Assert.Equal(level, Number("levelshi", "levelge"));
        }
    }

    [Fact]
    public void FourTanksWaitAtTheCornersAndSixteenMoreComeOneAtATime()
    {
        Game(4);
        // Positions are joined as x,y text and sorted, so the check does not depend on spawn
        // order.
        Assert.Equal(new[] { "1,1", "1,18", "8,1", "8,18" }, Engine.Objects.Where(o => o.tag == "Enemy")
            .Select(o => o.transform.position.x + "," + o.transform.position.y).OrderBy(p => p));
        int killed = 0;
        // The loop ends after twenty kills or when no enemy appears within 2 s.
        while (killed < 20 && Until(() => Tagged("Enemy") > 0, 2))
        {
            Engine.Objects.First(o => o.tag == "Enemy").GetComponent<Tank_Enemy>().EnemyDie();
            killed++;
            Do("wait 0.02");
            // After each kill it waits up to 10 s for four enemies; from kill 17 the pool runs
            // short, leaving 3, then 2, 1 and 0.
            Assert.Equal(killed < 17 ? 4 : 20 - killed, Until(() => Tagged("Enemy") == 4, 10) ? 4 : Tagged("Enemy"));
        }
        Assert.Equal(20, killed);
        Assert.Equal(0, Home.EnemyTankNum);
        Assert.True(Home.isBOSS);
    }

    [Fact]
    public void HoldingADirectionTurnsAtOnceThenMovesUntilAWallOrTheEdge()
    {
        Game(4, up: 1);
        // One second of Up stops the tank at y 12; Left turns it to 90 degrees without moving it
        // from x 5, the first move comes within 0.1 s, and it stops at x 1.
        Do("press Up", "wait 1", "release Up");
        Assert.Equal(12, Tank.position.y);
        Do("press Left");
        Assert.Equal(90, Tank.eulerAngles.z);
        Assert.Equal(5, Tank.position.x);
        Do("wait 0.1");
        Assert.Equal(4, Tank.position.x);
        Do("wait 1", "release Left");
        Assert.Equal(1, Tank.position.x);
        // A 0.01 s press of Down is enough to turn to 180 degrees.
        Do("press Down", "wait 0.01", "release Down");
        Assert.Equal(180, Tank.eulerAngles.z);
    }

    [Fact]
    public void AtMostThreeBulletsFlyBreakingWallsAndOneThatHitsATankScoresFifty()
    {
        Game(4, up: 1);
        // Four quick shots leave only three player bullets; once they are gone, one of the twelve
        // level-two walls has broken.
        Do("click Fire", "click Fire", "click Fire", "click Fire");
        Assert.Equal(3, Tagged("PlayerBullte"));
        Assert.True(Until(() => Tagged("PlayerBullte") == 0, 1));
        Assert.Equal(11, Tagged("wall"));
        Game(4, seed: 2);
        // With seed 2, this route puts an enemy in the line of the shot, which scores 50 and
        // leaves three enemies.
        Do("press Right", "wait 0.5", "release Right", "press Up", "wait 1", "release Up");
        Do("click Fire", "wait 0.1");
        Assert.Equal(50, Score());
        Assert.Equal(3, Tagged("Enemy"));
    }

    [Fact]
    public void AnEnemyHitCostsALifeAndBringsFourNewTanksUntilTheLast()
    {
        Game(4);
        // Waits up to 120 s for a hit to drop D_life to 3, which shows an explosion and pauses the
        // game. Enemies then clear within 1 s, and 0.45 s later the tank is back at (5,9). Four
        // enemies return within a second.
        Assert.True(Until(() => PlayerPrefs.GetInt("D_life") == 3, 120));
        Do("wait 0.02");
        Assert.True(Shown("Explosion(Clone)") && Home.isPause);
        Assert.True(Until(() => Tagged("Enemy") == 0, 1));
        Do("wait 0.45");
        Assert.Equal(new Vector3(5, 9, 0), Tank.position);
        Assert.Equal(3, Number("life"));
        Assert.True(Until(() => Tagged("Enemy") == 4, 1));
        // With one saved life, calling BeInjured directly ends the game into scene 1.
        PlayerPrefs.SetInt("D_life", 1);
        Get<Player_tank>("Player").BeInjured();
        Do("wait 0.02");
        Assert.Equal(1, Scene);
    }

    [Fact]
    public void EveryThousandPointsTheBossComesAndTwentyHitsKillIt()
    {
        Game(4, seed: 2);
        PlayerPrefs.SetInt("D_life", 9);
        // A Score2 of 1000 brings the boss within 0.1 s, clears the enemies and puts the tank at
        // (4,1).
        Home.Score2 = 1000;
        Do("wait 0.1");
        Assert.True(Home.isBOSS && Tagged("Boss") == 1 && Tagged("Enemy") == 0);
        Assert.Equal(new Vector3(4, 1, 0), Tank.position);
        Do("press Left", "wait 0.3", "release Left", "press Up", "wait 0.3", "release Up");
        Assert.Equal(new Vector3(1, 1, 0), Tank.position);
        Do("press Right", "wait 0.15", "release Right");
        float x = GameObject.Find("Boss(Clone)").transform.position.x;
        // Confirms the boss moves before firing starts.
        Assert.True(Until(() => GameObject.Find("Boss(Clone)").transform.position.x != x, 1));
        // Fires every 0.1 s for at most 400 rounds; the boss falls after twenty hits, giving 20 ×
        // 50 = 1000 points, level 2 with its twelve walls, and four enemies within 3 s.
        for (int i = 0; i < 400 && Home.isBOSS; i++) Do("click Fire", "wait 0.1");
        Assert.False(Home.isBOSS);
        Assert.Equal(20 * 50, Home.Score);
        Assert.Equal(2, Home.level);
        Assert.Equal(12, Tagged("wall"));
        Assert.True(Until(() => Tagged("Enemy") == 4, 3));
    }

    [Fact]
    public void DigitsPauseAgainMenuMuteAndTheBackKey()
    {
        Game(4);
        Home.Score = 120;
        Do("wait 0.1");
        Assert.Equal(120, Score());
        Assert.Equal(120, Score("Max"));
        Assert.Equal(4, Number("life"));
        // While paused, a held Left leaves the tank at (5,9).
        Do("click Pause", "press Left", "wait 1");
        Assert.Equal(new Vector3(5, 9, 0), Tank.position);
        Do("release Left", "click Pause", "click Mute");
        Assert.Equal("静音", Text("AudiText"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerIsMute"));
        // Again restores four lives from a saved 2 and zeroes the score while the best stays 120.
        PlayerPrefs.SetInt("D_life", 2);
        Do("click Again", "wait 0.1");
        Assert.Equal(4, Number("life"));
        Assert.Equal(0, Score());
        Assert.Equal(120, Score("Max"));
        Do("click Menu", "wait 0.1");
        Assert.Equal(1, Scene);
        Game(4);
        Do("key Escape");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void APlayerBulletFiredHeadOnAtAnEnemyBulletClearsBoth()
    {
        // Ten runs place a downward (180 degree) enemy bullet above x 5 at y from 15 to 15.72 in
        // 0.08 steps. Each shot must clear both bullets and leave D_life at 4.
        for (int i = 0; i < 10; i++)
        {
            Game(4);
            Tank_Bullte b = Object.Instantiate(Home.enemy.GetComponent<Tank_Enemy>().B);
            b.transform.position = new Vector3(5, 15 + i * 0.08f, 0);
            b.transform.eulerAngles = new Vector3(0, 0, 180);
            Do("click Fire", "wait 0.3");
            Assert.Equal(0, Tagged("Bullte") + Tagged("PlayerBullte"));
            Assert.Equal(4, PlayerPrefs.GetInt("D_life"));
        }
    }
}
