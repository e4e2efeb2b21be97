// The builders' shared parts: objects, blank placeholder art, buttons, and a filler for the public fields a builder leaves empty.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.transform.localPosition = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(GameObject go) where T : Component, new() { return go.AddComponent<T>(); }

    // A blank placeholder block at a cell, with a collider where asked.
    static GameObject Cell(Transform parent, float x, float y, string tag = null, bool collider = false, string name = "Cell")
    {
        GameObject go = Go(name, parent, x, y, tag);
        Add<SpriteRenderer>(go).sprite = new Sprite("block");
        if (collider) Add<Collider2D>(go);
        return go;
    }

    static void Cells(Transform parent, string tag, params (float, float)[] at)
    {
        foreach (var (x, y) in at) Cell(parent, x, y, tag);
    }

    static Collider2D Box(GameObject go, float w, float h)
    {
        Collider2D c = Add<Collider2D>(go);
        c.size = new Vector2(w, h);
        return c;
    }

    static List<Sprite> Digits() { return Enumerable.Range(0, 10).Select(i => new Sprite(i.ToString())).ToList(); }

    // 200 cells over the 10 x 20 field, transparent until the game is over.
    static List<SpriteRenderer> OverBlocks()
    {
        Transform over = Go("OverBlocks").transform;
        var list = new List<SpriteRenderer>();
        for (int y = 0; y < 20; y++)
            for (int x = 0; x < 10; x++)
            {
                SpriteRenderer r = Cell(over, x, y).GetComponent<SpriteRenderer>();
                r.color = new Color32(255, 255, 255, 0);
                list.Add(r);
            }
        return list;
    }

    // A button with its image, sound, onClick and the pointer script the scene gives it.
    static GameObject Button(string name, Action onClick = null, Transform parent = null)
    {
        GameObject go = Go(name, parent);
        Add<Image>(go).sprite = new Sprite("up");
        Add<AudioSource>(go);
        Button b = Add<Button>(go);
        if (onClick != null) b.onClick.AddListener(onClick);
        return go;
    }

    static T Button<T>(string name, Action onClick = null, Transform parent = null) where T : MonoBehaviour, new()
    {
        return Fill(Add<T>(Button(name, onClick, parent)));
    }

    // Prefabs wait under an inactive root, neither found nor updated.
    static Transform prefabs;

    static GameObject Prefab(string name, float x = 0, float y = 0, string tag = null)
    {
        if (prefabs == null) prefabs = Go("Prefabs", null, 0, 0, null, false).transform;
        return Go(name, prefabs, x, y, tag);
    }

    // Fills each public field left empty: blank sprites and clips, hidden panels (an image of a blank sprite named
    // after the field), parts as children (an image showing the digit 0, as the scenes' digit images do), empty lists.
    static T Fill<T>(T script) where T : Component
    {
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object v = f.GetValue(script);
            if (v is UnityEngine.Object o ? o != null : v != null) continue;
            Type t = f.FieldType;
            object made =
                t == typeof(Sprite) ? new Sprite(f.Name) :
                t == typeof(AudioClip) ? new AudioClip(f.Name) :
                t == typeof(GameObject) ? Go(f.Name, script.transform, 0, 0, null, false) :
                t == typeof(Transform) ? Go(f.Name, script.transform).transform :
                typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Sprite).Assembly ? Go(f.Name, script.transform).AddComponent(t) :
                t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? Activator.CreateInstance(t) : null;
            if (made is Image image) image.sprite = new Sprite("0");
            if (made is GameObject panel) Add<Image>(panel).sprite = new Sprite(f.Name);
            if (made != null) f.SetValue(script, made);
        }
        return script;
    }

    static T Script<T>(string name, Transform parent = null, float x = 0, float y = 0, string tag = null) where T : MonoBehaviour, new()
    {
        return Add<T>(Go(name, parent, x, y, tag));
    }

    // The Audio object of the games that share Audio_Ctrl.
    static Audio_Ctrl Audio()
    {
        GameObject go = Go("Audio");
        Add<AudioSource>(go);
        Audio_Ctrl audio = Add<Audio_Ctrl>(go);
        audio.text_ = Add<Text>(Go("MuteLabel", go.transform));
        return Fill(audio);
    }

    public static void Register()
    {
        Engine.Register(0, null, () => Begin(Splash));
        Engine.Register(1, "choose", () => Begin(Menu));
        Engine.Register(2, null, () => Begin(Blocks));
        Engine.Register(3, null, () => Begin(Racing));
        Engine.Register(4, null, () => Begin(Shooter));
        Engine.Register(5, null, () => Begin(Tanks));
        Engine.Register(6, null, () => Begin(River));
        Engine.Register(7, null, () => Begin(Snake));
    }

    // Every scene holds "tt", the object that quits the game.
    static void Begin(Action build)
    {
        prefabs = null;
        Add<tt>(Go("tt"));
        build();
    }
}
