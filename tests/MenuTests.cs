using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void SplashOpensTheMenu()
    {
        Boot();
        Assert.Equal(0, Scene);
        Do("wait 0.1");
        Assert.Equal(1, Scene);
        Assert.Equal("blocks", Sprite("NextImage"));
    }

    [Fact]
    public void NextAndLastCycleThroughTheSixGamesWrapping()
    {
        Boot();
        Do("wait 0.1", "click Last");
        Assert.Equal("snake", Sprite("NextImage"));
        Assert.True(Shown("Game6") && !Shown("Game2"));
        Do("click Next");
        Assert.Equal("blocks", Sprite("NextImage"));
        Do("click Next", "click Next");
        Assert.Equal("shooter", Sprite("NextImage"));
        Assert.True(Shown("Game3") && !Shown("Game6"));
    }

    [Fact]
    public void UpAndDownChangeTheSpeedOfGamesTwoToFourWrapping()
    {
        Boot();
        Do("wait 0.1", "click Up");
        Assert.Equal(1, Number("SpeedImage2", "SpeedImage"));
        Do("click Next", "click Down");
        Assert.Equal(9, Number("SpeedImage2", "SpeedImage"));
        Do("click Up", "click Up");
        Assert.Equal(2, Number("SpeedImage2", "SpeedImage"));
        Boot();
        Do("wait 0.1", "click Next", "click Next", "click Next", "click Down");
        Assert.Equal(99, Number("SpeedImage2", "SpeedImage"));
        Assert.Equal("level", Sprite("S_Image"));
    }

    [Fact]
    public void StartOpensTheChosenGameWithItsSettings()
    {
        for (int game = 1; game <= 6; game++)
        {
            Game(game, up: 2);
            Assert.Equal(game + 1, Scene);
        }
        Game(2, up: 2);
        Assert.Equal(3, PlayerPrefs.GetInt("StarSpeed"));
        Game(3, up: 4);
        Assert.Equal(5, PlayerPrefs.GetInt("HitBlockSpeed"));
        Assert.Equal(4, PlayerPrefs.GetInt("HitBlock"));
        Game(4, up: 6);
        Assert.Equal(7, PlayerPrefs.GetInt("StarLevel"));
        Assert.Equal(4, PlayerPrefs.GetInt("D_life"));
        Game(5);
        Assert.Equal(4, PlayerPrefs.GetInt("water_life"));
        Boot();
        Do("wait 0.1", "click Next", "click Next", "click Next", "click Down", "click Last");
        Assert.Equal(1, Number("SpeedImage2", "SpeedImage"));
        Do("click Start");
        Assert.Equal(1, PlayerPrefs.GetInt("HitBlockSpeed"));
    }

    [Fact]
    public void MuteTogglesTheLabelAndSilencesClicksAndMusic()
    {
        Boot();
        Do("wait 0.1");
        Assert.Equal("静音", Text("AudiText"));
        Assert.True(Playing("music"));
        Do("click Mute", "wait 1.1");
        Assert.Equal("声音", Text("AudiText"));
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerIsMute"));
        Do("click Next", "click Start", "wait 0.1", "click Menu", "wait 0.1", "click Last");
        Assert.False(Playing("music") || Playing("Last"));
        Do("click Mute", "click Next");
        Assert.Equal("静音", Text("AudiText"));
        Assert.True(Playing("Next"));
    }

    [Fact]
    public void ExitAndTheBackKeyQuit()
    {
        Boot();
        Do("wait 0.1", "click Exit");
        Assert.True(Engine.HasQuit);
        Boot();
        Do("wait 0.1", "key Escape");
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void PreviewsMove()
    {
        Boot();
        Do("wait 0.1", "click Last");
        Vector3 head = Get<Transform>("Game6/Cell").position;
        Do("wait 0.5");
        Assert.Equal(head + Vector3.up, Get<Transform>("Game6/Cell").position);
        Do("wait 3.5");
        Assert.Equal(new Vector3(4, 9, 0), Get<Transform>("Game6/Cell").position);

        Do("click Last");
        Assert.True(At(1, 12) && !At(0, 12));
        Do("wait 0.85");
        Assert.True(At(0, 12) && !At(2, 12));
        Do("wait 0.8");
        Assert.True(At(9, 12));

        Do("click Last");
        Assert.True(Shown("bom"));
        Do("wait 0.5");
        Assert.False(Shown("bom"));
    }
}
