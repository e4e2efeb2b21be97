// Scenes 2 to 7: the six games, built in code as their scene files would hold them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Tank and car shape, centred on the origin so its cells run from -1 to 1 on each axis; the 3
    /// x 3 boxes given with it reach exactly to the outer cells' edges.
    /// </summary>
    static readonly (float, float)[] TankCells = { (0, 1), (-1, 0), (0, 0), (1, 0), (-1, -1), (1, -1) };
    /// <summary>
    /// An X of five cells, used as the racing player's death image.
    /// </summary>
    static readonly (float, float)[] BoomCells = { (-1, 1), (1, 1), (0, 0), (-1, -1), (1, -1) };
    // The tank battle's explosion: boom places its bottom-left cell.
    static readonly (float, float)[] BoomCells4 = { (0, 0), (1, 1), (2, 2), (3, 3), (0, 3), (1, 2), (2, 1), (3, 0) };

    // A prefab that is one blank block, with a collider of the given size where asked.
    static GameObject Bit(string name, string tag = null, float size = 0)
    {
        GameObject go = Prefab(name, 0, 0, tag);
        Add<SpriteRenderer>(go).sprite = new Sprite("block");
        // Size 0, the default, adds no collider; Bit("Bull", null, 0.5f) gets a 0.5 x 0.5 box.
        if (size > 0) Box(go, size, size);
        return go;
    }

    /// <summary>
    /// A prefab of untagged cells at the given offsets, with no collider until a caller adds a box.
    /// </summary>
    static GameObject Figure(string name, params (float, float)[] at)
    {
        GameObject go = Prefab(name);
        Cells(go.transform, null, at);
        return go;
    }

    // Scene 2: falling blocks.
    static void Blocks()
    {
        Audio_Ctrl audio = Audio();
        Data data = Script<Data>("Data");
        data.Num = Digits();
        // One sprite per piece letter, in the same order as the keys of the pieces table below.
        data.NextImage = "IOTSZLJ".Select(ch => new Sprite(ch.ToString())).ToList();
        data.image = Add<Image>(Go("NextShape", data.transform));
        data.OverBlock = OverBlocks();
        data.phb_ = Go("phb_", data.transform, 0, 0, null, false);
        PHB board = Add<PHB>(data.phb_);
        for (int i = 1; i <= 8; i++) board.Num.Add(Add<Text>(Go("No" + i, data.phb_.transform)));
        // Fill comes after the hand-set fields because it fills only fields that are still null;
        // run earlier, it would make placeholder children that the assignments then leave behind.
        Fill(data);

        // Every shape points at this one inactive object, and copies of a shape keep pointing at
        // it because it lies outside the shape's own hierarchy.
        GameObject surprise = Go("Surprise", null, 0, 0, null, false);
        Anim anim = Add<Anim>(surprise);
        anim.hart = Go("hart", surprise.transform, 0, 0, null, false);
        Add<Animation>(anim.hart);
        Fill(anim);

        GameObject game = Go("Game");
        Add<Ctrl>(game);
        GameManager gm = Add<GameManager>(game);
        gm.Parent = Go("Parent");
        var pieces = new Dictionary<string, (float, float)[]>
        {
            ["I"] = new (float, float)[] { (-1, -1), (0, -1), (1, -1), (2, -1) },
            ["O"] = new (float, float)[] { (1, 0), (0, 0), (0, -1), (1, -1) },
            ["T"] = new (float, float)[] { (-1, 0), (0, 0), (1, 0), (0, -1) },
            ["S"] = new (float, float)[] { (1, 0), (0, 0), (-1, -1), (0, -1) },
            ["Z"] = new (float, float)[] { (-1, 0), (0, 0), (0, -1), (1, -1) },
            ["L"] = new (float, float)[] { (-1, 0), (0, 0), (1, 0), (-1, -1) },
            ["J"] = new (float, float)[] { (-1, 0), (0, 0), (1, 0), (1, -1) },
        };
        // Each turns round its second block, A.
        gm.AllShape = pieces.Select(p =>
        {
            GameObject piece = Prefab(p.Key, 4, 20);
            Cells(piece.transform, "Block", p.Value);
            // A is an empty child at the second cell: (0, 0) for every piece but I, whose A is at
            // (0, -1).
            Go("A", piece.transform, p.Value[1].Item1, p.Value[1].Item2);
            Shape s = Add<Shape>(piece);
            s.spri = surprise;
            return s;
        }).ToArray();
        Fill(gm);
        // PauseImage is one of the hidden panels Fill makes, so this must follow Fill; it is then
        // shown from the start.
        gm.PauseImage.SetActive(true);
        Add<MenuState>(Go("MenuState", game.transform));
        Add<PlayState>(Go("PlayState", game.transform));
        Add<PauseState>(Go("PauseState", game.transform));
        Add<GameOverState>(Go("GameOverState", game.transform));
        Add<Model>(Go("Model", null, 0, 0, "Model"));
        Add<View>(Go("View", null, 0, 0, "View"));
        GameObject cam = Go("Main Camera");
        Add<Camera>(cam);
        Add<Animation>(cam);
        Add<came_>(cam);

        // Nested as UI/Game_UI/Control, so a direction button can be named by its path, such as
        // UI/Game_UI/Control/Left.
        Transform control = Go("Control", Go("Game_UI", Go("UI").transform).transform).transform;
        // Button_ID is 0 for Up and 1 to 4 for Rotate, Down, Left and Right; only Up gets
        // doudongID 1.
        foreach (var (name, id, drop) in new[] { ("Rotate", 1, 0), ("Down", 2, 0), ("Left", 3, 0), ("Right", 4, 0), ("Up", 0, 1) })
        {
            ChangeButton b = Button<ChangeButton>(name, null, control);
            b.Button_ID = id;
            b.doudongID = drop;
            b.butt = b.GetComponent<Button>();
        }
        // These buttons get only an onClick listener and no pointer script of their own.
        Button("Start", gm.S_P_Game);
        Button("GoOn", gm.GoOn);
        Button("Again", gm.AgainGame);
        Button("Menu", gm.GoMenu);
        Button("Exit", gm.Exit);
        Button("Mute", audio.SetMute);
    }

    // Scene 3: racing.
    static void Racing()
    {
        Audio_Ctrl audio = Audio();
        Data2 d = Script<Data2>("Data2");
        Add<AudioSource>(d.gameObject).clip = new AudioClip("crash");
        d.Parent = Go("Road").transform;
        GameObject car = Figure("Enemy", TankCells);
        car.tag = "Enemy";
        // The 3 x 3 box reaches 1.5 either side of the centre, so two cars three apart, say at x 3
        // and x 6, only meet edge to edge.
        Box(car, 3, 3);
        d.EnemyPrefab = Add<Enemy>(car);
        d.Num = Digits();
        d.OverBlock = OverBlocks();
        Fill(d);
        // text_ is not set above, so this line relies on Fill having made it.
        d.text_.text = "暂停";
        GameObject p = Go("Player", null, 3, 2);
        Cells(p.transform, null, TankCells);
        Box(p, 3, 3);
        Player player = Add<Player>(p);
        player.dieimage = Figure("Explosion", BoomCells);
        CreatWall walls = Script<CreatWall>("CreatWall");
        walls.wall = Bit("Wall");
        Add<Block>(walls.wall);

        Button("Left", player.MoveLeft);
        Button("Right", player.MoveRight);
        // Speed has no onClick, so only its SpeedUP script can act on it.
        Button<SpeedUP>("Speed");
        Button("Pause", d.pause);
        Button("GoOn", d.GoOn);
        Button("Again", d.AgainGame);
        Button("Menu", d.GoMenu);
        Button("Exit", d.Exit);
        Button("Mute", audio.SetMute2);
    }

    // Scene 4: the block shooter.
    static void Shooter()
    {
        Audio_Ctrl audio = Audio();
        Data3 d = Script<Data3>("Data3");
        d.audi = audio;
        d.Parent = Go("Parent").transform;
        d.Block = Bit("Block3", "Block3", 1);
        Add<Block3>(d.Block);
        d.Num = Digits();
        d.OverBlock = OverBlocks();
        Fill(d);
        Player3 p = Add<Player3>(Cell(null, 4, 0, null, false, "Player3"));
        // With a 0.5 box against a block's 1 x 1 box, a hit needs the centres less than (1 + 0.5)
        // / 2 = 0.75 apart on each axis.
        p.Bull = Bit("Bull", null, 0.5f);
        Add<B>(p.Bull);
        // m is the direction: -1 for Left, 1 for Right, 0 for Fire.
        foreach (var (name, m) in new[] { ("Left", -1), ("Right", 1), ("Fire", 0) })
        {
            ButtonGame b = Button<ButtonGame>(name);
            b.m = m;
            b.p = p;
            b.audi = audio;
        }
        Button("Pause", d.Pause);
        Button("Menu", d.GoMenu);
        Button("Again", d.Again);
        Button("Mute", d.SetMute);
        GameObject blink = Go("Blink");
        Add<Animation>(blink);
        Add<Yishanyishan>(blink);
    }

    static GameObject Walls(string name, params (int, int)[] at)
    {
        GameObject layout = Prefab(name);
        foreach (var (x, y) in at) Add<wall>(Cell(layout.transform, x, y, "wall", true, "wall"));
        return layout;
    }

    /// <summary>
    /// Gives the cells (from, y) to (to, y) inclusive: Row(5, 2, 7) gives six, x 2 to 7; a to below
    /// from - 1 makes Enumerable.Range throw.
    /// </summary>
    static IEnumerable<(int, int)> Row(int y, int from, int to) { return Enumerable.Range(from, to - from + 1).Select(x => (x, y)); }

    // Scene 5: tank battle.
    static void Tanks()
    {
        // All three layouts trace the rectangle x 2 to 7 by y 5 to 14: w1 its top and bottom rows
        // (12 cells), w2 its two sides (20), w3 two cells at each end of those rows (8).
        GameObject w1 = Walls("wall_1", Row(5, 2, 7).Concat(Row(14, 2, 7)).ToArray());
        GameObject w2 = Walls("wall_2", Enumerable.Range(5, 10).SelectMany(y => new[] { (2, y), (7, y) }).ToArray());
        GameObject w3 = Walls("wall_3", (2, 5), (3, 5), (6, 5), (7, 5), (2, 14), (3, 14), (6, 14), (7, 14));

        GameObject pg = Go("Player", null, 5, 9, "player");
        Cells(pg.transform, "Block", TankCells);
        Player_tank pt = Add<Player_tank>(pg);
        // The muzzle sits two above the centre, one past the top cell, and turns with the tank.
        pt.shoot_ = Go("shoot_", pg.transform, 0, 2).transform;
        Box(pg, 3, 3);
        pt.player_bull = Add<Player_Bull>(Bit("PlayerBullet", "PlayerBullte", 1));
        pt.boom_ = Add<boom>(Figure("Explosion", BoomCells4));
        Fill(pt);

        GameObject e = Prefab("Enemy", 0, 0, "Enemy");
        Cells(e.transform, "Block", TankCells);
        Tank_Enemy te = Add<Tank_Enemy>(e);
        te.Shoot_ = Go("Shoot_", e.transform, 0, 2).transform;
        Box(e, 3, 3);
        te.B = Add<Tank_Bullte>(Bit("EnemyBullet", "Bullte", 1));
        // The enemy faces down: its Shoot_ at local (0, 2), turned 180 degrees, lies at (0, -2)
        // from the centre.
        e.transform.eulerAngles = new Vector3(0, 0, 180);

        GameObject bg = Figure("Boss", (-2, 1), (-1, 1), (0, 1), (1, 1), (2, 1), (-1, 0), (0, 0), (1, 0), (0, -1));
        bg.tag = "Boss";
        // The boss prefab itself is moved, so copies start at (5, 13), with the muzzle below at
        // (5, 11).
        bg.transform.position = new Vector3(5, 13, 0);
        Box(bg, 5, 3);
        Boss boss = Add<Boss>(bg);
        boss.shoot_ = Go("shoot_", bg.transform, 0, -2).transform;
        boss.bossbull = Add<Boss_bull>(Bit("BossBullet", "BossBullte", 1));
        boss.wall_1 = w1;
        boss.wall_2 = w2;
        boss.wall_3 = w3;

        // A bare 3 x 3 grid from (100, 100) to (102, 102), far off the 10 x 20 field, where i = 5
        // gives local (2, 1); with no sprites, none of it is drawn.
        Transform probe = Go("forexsple", null, 100, 100).transform;
        for (int i = 0; i < 9; i++) Go("probe", probe, i % 3, i / 3, "Block");

        Data_home dh = Script<Data_home>("Data_home");
        Add<AudioSource>(dh.gameObject).clip = new AudioClip("music");
        dh.enemy = e;
        dh.parent = Go("parent").transform;
        dh.parent_ = Go("parent_").transform;
        dh.player = pg.transform;
        dh.forexsple = probe;
        dh.bossprefab = boss;
        dh.wall_1 = w1;
        dh.wall_2 = w2;
        dh.wall_3 = w3;
        Fill(dh);
        dh.AudiText.text = "声音";

        Game4_UI ui = Script<Game4_UI>("Game4_UI");
        Add<AudioSource>(ui.gameObject).clip = new AudioClip("over");
        ui.NumImage = Digits();
        ui.OverBlock = OverBlocks();
        Fill(ui);

        // The IDs are Up 1, Down 2, Left 3, Right 4 and Fire 0; only Fire gets an onClick,
        // pt.Shoot.
        foreach (var (name, id) in new[] { ("Up", 1), ("Down", 2), ("Left", 3), ("Right", 4), ("Fire", 0) })
            Button<Tank_Button>(name, id == 0 ? pt.Shoot : null).ID = id;
        Button("Pause", dh.Pause);
        Button("Again", dh.Again);
        Button("Menu", dh.GoMenu);
        Button("Mute", dh.SetMute);
    }

    // Scene 6: the river crossing; some lanes go left, some right, at different speeds.
    static void River()
    {
        Data_water d = Script<Data_water>("Data_water");
        Add<AudioSource>(d.gameObject).clip = new AudioClip("over");
        d.NumImage = Digits();
        d.OverBlock = OverBlocks();
        Fill(d);
        d.AudiText.text = "声音";
        // Each lane is (row, step, direction, columns), and every digit of the string is a column,
        // '8' - '0' giving 8, so five lanes of four make 20 water cells.
        var lanes = new[] { (2, 0.8f, 1, "0128"), (4, 0.6f, -1, "1267"), (6, 1f, 1, "0347"), (8, 0.5f, -1, "2348"), (10, 0.7f, 1, "0156") };
        foreach (var (row, step, way, xs) in lanes)
            foreach (char x in xs)
            {
                water w = Add<water>(Cell(null, x - '0', row, "water", true, "water"));
                // Both timers start at the lane's step, and Dri_ takes the lane's sign.
                w.timer2 = step;
                w.timer = step;
                w.Dri_ = way;
            }
        GameObject pg = Cell(null, 5, 0, null, true, "Player");
        Add<AudioSource>(pg).clip = new AudioClip("music");
        water_player wp = Add<water_player>(pg);
        wp.lixiade = Bit("lixiade");
        wp.overimage = Go("overimage", null, 0, 0, null, false);
        Cells(wp.overimage.transform, null, (-0.5f, -0.5f), (0.5f, 0.5f));
        Add<overimage>(wp.overimage);
        // Each move button has an onClick and a water_butt script: click calls the move method,
        // while press and release reach only the script.
        Button<water_butt>("Up", wp.Move_Up);
        Button<water_butt>("Down", wp.Move_Down);
        Button<water_butt>("Left", wp.Move_Left);
        Button<water_butt>("Right", wp.Move_Right);
        Button("Pause", d.SetPause);
        Button("Again", d.Again);
        Button("Menu", d.GoMenu);
        Button("Mute", d.SetMute);
    }

    // Scene 7: snake.
    static void Snake()
    {
        Snake_Data d = Script<Snake_Data>("Snake_Data");
        Add<AudioSource>(d.gameObject).clip = new AudioClip("over");
        // The snake starts upright at x 4, head at y 5 over Body cells at y 4 and 3, and d.snakes
        // lists them head first.
        GameObject head = Cell(null, 4, 5, "player", true, "SnakeHead");
        Add<SnakeHead>(head);
        d.snakes = new List<Transform> { head.transform, Cell(null, 4, 4, "player", true, "Body").transform, Cell(null, 4, 3, "player", true, "Body").transform };
        d.OverBlock = OverBlocks();
        Fill(d);
        d.AudiText.text = "声音";
        Food food = Add<Food>(Cell(null, 6, 12, null, true, "Food"));
        // Body pieces made later share the starting segments' player tag and 1 x 1 box.
        food.snakePrefab = Bit("Body", "player", 1);
        SnakeNUM num = Script<SnakeNUM>("SnakeNUM");
        num.NumImage = Digits();
        Fill(num);
        // The buttonIDs are Up 1, Down 2, Left 3, Right 4 and Speed 0; none of these buttons has
        // an onClick.
        foreach (var (name, id) in new[] { ("Up", 1), ("Down", 2), ("Left", 3), ("Right", 4), ("Speed", 0) })
            Button<Snake_Button>(name).buttonID = id;
        Button("Pause", d.SetPause);
        Button("Again", d.Again);
        Button("Menu", d.GoMenu);
        Button("Mute", d.SetMute);
    }
}
