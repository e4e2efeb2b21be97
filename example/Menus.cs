// Scenes 0 and 1: the start-up splash and the menu ("choose"), built in code as their scene files would hold them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Splash()
    {
        Log log = Script<Log>("Log");
        log.BG = log.gameObject;
        Add<Image>(log.gameObject).sprite = new Sprite("splash");
        Load load = Script<Load>("Load");
        load.sli = Add<Slider>(load.gameObject);
    }

    static void Menu()
    {
        Choose c = Script<Choose>("Choose");
        c.NUM = Digits();
        // Listed in the same order as scenes 2 to 7 are registered.
        c.ZM = new[] { "blocks", "racing", "shooter", "tanks", "river", "snake" }.Select(n => new Sprite(n)).ToList();
        c.L_Image = new Sprite("level");
        c.L_Image2 = new Sprite("speed");
        c.OverImage = Go("OverImage", c.transform);
        Add<Image>(c.OverImage).sprite = new Sprite("over");
        c.NextImage = Go("NextImage", c.transform);
        Add<Image>(c.NextImage);
        // The first three previews are still pictures made of plain cells at field positions.
        c.Game1 = Preview("Game1", (3, 4), (2, 3), (3, 3), (4, 3), (6, 8), (5, 7), (6, 7), (7, 7));
        c.Game2 = Preview("Game2", (4, 9), (4, 8), (5, 8), (5, 7), (0, 3), (1, 3), (2, 3), (4, 3), (5, 3));
        c.Game3 = Preview("Game3", (1, 9), (2, 9), (4, 9), (6, 9), (7, 9), (4, 3));

        c.Game4 = Go("Game4");
        Transform tank = Go("Tank", c.Game4.transform, 5, 15).transform;
        // The same six cells as TankCells, here centred at (5, 15).
        Cells(tank, null, (0, 1), (-1, 0), (0, 0), (1, 0), (-1, -1), (1, -1));
        Box(tank.gameObject, 3, 3);
        // The bullet starts at (5, 14), the gap between the tank's bottom corners; its hidden bom
        // is four corner cells around that point.
        D_Bull_choose bullet = Add<D_Bull_choose>(Cell(c.Game4.transform, 5, 14, null, true, "D_Bull_choose"));
        bullet.bom = Go("bom", c.Game4.transform, 5, 14, null, false);
        Cells(bullet.bom.transform, null, (-1, 1), (1, 1), (-1, -1), (1, -1));

        c.Game5 = Go("Game5");
        foreach (var (x, y) in new[] { (1, 12), (2, 12), (6, 12), (3, 14), (4, 14), (8, 14), (9, 14) })
            Add<Water>(Cell(c.Game5.transform, x, y, null, false, "Water"));

        c.Game6 = Go("Game6");
        choose_snake snake = Add<choose_snake>(c.Game6);
        // Perimeter yields 22 cells; taking 19 leaves (2, 6), (2, 5) and (2, 4), the last three
        // before the head, empty.
        snake.snake = Perimeter().Take(19).Select(p => Cell(c.Game6.transform, p.Item1, p.Item2).transform).ToList();
        Fill(c);

        Button<ButtonChoose>("Next", c.ShowNextGame);
        Button<ButtonChoose>("Last", c.ShowLastGame);
        Button<ButtonChoose>("Up", c.UP_);
        Button<ButtonChoose>("Down", c.DOWN_);
        Button<ButtonChoose>("Start", c.EnterGame);
        Button<ButtonChoose>("Mute", c.SetMute);
        Button<ButtonChoose>("Exit", c.Exit);
        // The menu music loops, with StartAudio on the same object.
        GameObject music = Go("Music");
        AudioSource tune = Add<AudioSource>(music);
        tune.clip = new AudioClip("music");
        tune.loop = true;
        Add<StartAudio>(music);
    }

    /// <summary>
    /// Unlike Figure, this makes an active scene object rather than a prefab.
    /// </summary>
    static GameObject Preview(string name, params (float, float)[] at)
    {
        GameObject go = Go(name);
        Cells(go.transform, null, at);
        return go;
    }

    // The rectangle from (2,3) to (7,9), from the head at (2,3) back along the way the preview snake goes round.
    static IEnumerable<(int, int)> Perimeter()
    {
        // Each side's range is half-open, so every corner comes once: 5 + 6 + 5 + 6 = 22 cells.
        for (int x = 2; x < 7; x++) yield return (x, 3);
        for (int y = 3; y < 9; y++) yield return (7, y);
        for (int x = 7; x > 2; x--) yield return (x, 9);
        for (int y = 9; y > 3; y--) yield return (2, y);
    }
}
