// Does the Unity player's part: starts at scene 0, runs frames, takes typed commands and prints the screen as text.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Each simulated frame lasts 0.02 seconds, so wait 1.5 runs Math.Round(1.5 / 0.02) = 75
    /// frames.
    /// </summary>
    public const float FrameLength = 0.02f;

    /// <summary>
    /// Everything it sets is static, so calling it again resets the platform, prefs file, time
    /// scale and quit flag before scene 0 is reloaded.
    /// </summary>
    public static void Start(string prefsFile)
    {
        Application.platform = RuntimePlatform.Android;
        PlayerPrefs.FilePath = prefsFile;
        Time.timeScale = 1f;
        Engine.HasQuit = false;
        Scenes.Register();
        Engine.Load(0);
    }

    public static void Main()
    {
        Start("game.prefs");
        string line;
        // Stops when the game quits, when input ends, or when the line is quit.
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string said = Do(line);
            if (said != "") Console.WriteLine(said);
        }
    }

    // Runs one command; returns what it prints.
    public static string Do(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "wait":
                // Parsed with the invariant culture, so 1.5 needs a dot on any machine.
                if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s)) return "wait takes seconds, such as: wait 1.5";
                // A zero or negative wait runs no frames, and a quit stops the wait early.
                for (int i = 0; i < Math.Round(s / FrameLength) && !Engine.HasQuit; i++) Engine.Frame(FrameLength);
                return "";
            case "press": return Pointer(arg, true, false, false);
            case "release": return Pointer(arg, false, true, false);
            case "click": return Pointer(arg, true, true, true);
            case "key":
                if (!Enum.TryParse(arg, out KeyCode key)) return "no key " + arg;
                // The key is down for exactly one frame and is released before the next command.
                Input.SetKey(key, true);
                Engine.Frame(FrameLength);
                Input.SetKey(key, false);
                return "";
            case "show": return Screen();
            default: return "unknown command: " + words[0] + " (wait S, press NAME, release NAME, click NAME, key NAME, show, quit)";
        }
    }

    // Input comes within a frame, after Start and before Update, as Unity's event system delivers it.
    static string Pointer(string name, bool down, bool up, bool click)
    {
        // Find sees active objects only, so an inactive target answers "no object" without running
        // a frame.
        GameObject target = GameObject.Find(name);
        if (target == null) return "no object " + name;
        Engine.Frame(FrameLength, () =>
        {
            var none = new PointerEventData();
            // Down handlers run before up handlers, then onClick, all in one frame; a click on an
            // object without a Button is just a press and a release.
            if (down) foreach (var h in target.GetComponents<IPointerDownHandler>()) h.OnPointerDown(none);
            if (up) foreach (var h in target.GetComponents<IPointerUpHandler>()) h.OnPointerUp(none);
            if (click && target.GetComponent<Button>() != null) target.GetComponent<Button>().onClick.Invoke();
        });
        return "";
    }

    // The 10 x 20 playfield, top row first, then the active UI and what is heard.
    public static string Screen()
    {
        var sb = new StringBuilder();
        // Only sprites with alpha over 127 count, so the alpha-0 game-over cells stay hidden;
        // Floor(x + 0.5) rounds to the nearest cell, 3.5 to 4.
        var cells = Engine.Objects.Select(o => o.GetComponent<SpriteRenderer>())
            .Where(r => r != null && r.color.a > 127)
            .Select(r => ((int)Math.Floor(r.transform.position.x + 0.5f), (int)Math.Floor(r.transform.position.y + 0.5f)))
            .ToHashSet();
        // Cells outside x 0 to 9 and y 0 to 19 are not drawn.
        for (int y = 19; y >= 0; y--)
        {
            for (int x = 0; x < 10; x++) sb.Append(cells.Contains((x, y)) ? '#' : '.');
            sb.AppendLine();
        }
        foreach (GameObject o in Engine.Objects)
        {
            if (o.GetComponent<Text>() != null) sb.AppendLine(o.name + ": " + o.GetComponent<Text>().text);
            if (o.GetComponent<Image>() != null && o.GetComponent<Image>().sprite != null) sb.AppendLine(o.name + " [" + o.GetComponent<Image>().sprite.name + "]");
        }
        // Lists sounds that are playing and not muted, named by their clip, or by their object
        // when they have no clip.
        var heard = Engine.Objects.Select(o => o.GetComponent<AudioSource>()).Where(a => a != null && a.isPlaying && !a.mute);
        sb.Append("playing: " + string.Join(", ", heard.Select(a => a.clip != null ? a.clip.name : a.name)));
        return sb.ToString();
    }
}
