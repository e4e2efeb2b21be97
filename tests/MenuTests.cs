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
}
