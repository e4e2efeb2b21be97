// Shared helpers: start the game through the example's host, play commands as a player would, read the screen.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // A fresh start at the splash, with no saved PlayerPrefs and the dice fixed.
    public static void Boot(int seed = 1)
    {
        Host.Start(null);
        PlayerPrefs.DeleteAll();
        Random.InitState(seed);
    }

    public static string Do(params string[] commands)
    {
        string said = "";
        foreach (string c in commands) said = Host.Do(c);
        return said;
    }

    // From the start to the menu, then to game n (1 to 6) with the speed raised by up, started.
    public static void Game(int n, int up = 0, int seed = 1)
    {
        Boot();
        Do("wait 0.1");
        for (int i = 1; i < n; i++) Do("click Next");
        for (int i = 0; i < up; i++) Do("click Up");
        Random.InitState(seed);
        Do("click Start", "wait 0.04");
    }

    // Plays frames until the condition holds, for at most the given seconds; says whether it came.
    public static bool Until(System.Func<bool> done, float seconds)
    {
        for (float t = 0; t < seconds && !done(); t += Host.FrameLength) Do("wait 0.02");
        return done();
    }

    public static int Tagged(string tag) { return Engine.Objects.Count(o => o.tag == tag); }

    public static int Scene { get { return Engine.SceneIndex; } }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static string Text(string name) { return Get<Text>(name).text; }

    public static string Sprite(string name) { return Get<Image>(name).sprite.name; }

    // The number that digit images show, highest digit first.
    public static int Number(params string[] digits) { return int.Parse(string.Concat(digits.Select(Sprite))); }

    public static int Score(string prefix = "") { return Number(prefix + "wanwei", prefix + "qianwei", prefix + "baiwei", prefix + "shiwei", prefix + "gewei"); }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }

    // The playfield as the screen prints it, row 19 first.
    public static string[] Field() { return Host.Screen().Split('\n').Take(20).ToArray(); }

    public static bool At(int x, int y) { return Field()[19 - y][x] == '#'; }

    public static int Count() { return Field().Sum(r => r.Count(ch => ch == '#')); }

    public static bool Playing(string name) { return Host.Screen().Split('\n').Last().Contains(name); }
}

public static class Road
{
    // Seeds for the cars' lanes: 6 sends the first seven down the right lane, 9 the first six down the left.
    public const int Right = 6, Left = 9;

    public static float PlayerX { get { return UnityEngine.GameObject.Find("Player").transform.position.x; } }

    // Drives as a player would: keeps out of the lane of the nearest car ahead.
    public static void Drive(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.1f)
        {
            var ahead = Engine.Objects.Where(o => o.tag == "Enemy" && o.transform.position.y > -0.5f)
                .OrderBy(o => o.transform.position.y).FirstOrDefault();
            if (ahead != null && ahead.transform.position.x == PlayerX) Play.Do(PlayerX == 3 ? "click Right" : "click Left");
            Play.Do("wait 0.1");
        }
    }
}
