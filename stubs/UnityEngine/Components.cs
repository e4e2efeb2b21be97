// Stands in for Unity's sprites, sound, animation, camera and 2D collider components.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color32 color = new Color32(255, 255, 255, 255);
    }

    public class AudioClip : Object
    {
        public float length = 1f;
        public AudioClip(string name) { this.name = name; }
    }

    // Something played lasts its clip's length (a second without a clip), or until stopped when looping.
    public abstract class PlayingBehaviour : Behaviour
    {
        float startedAt = float.NaN;
        internal virtual float Length { get { return 1f; } }
        internal virtual bool Looping { get { return false; } }
        public bool isPlaying { get { return !float.IsNaN(startedAt) && (Looping || Time.time - startedAt < Length); } }
        public void Play() { startedAt = Time.time; }
        public void Stop() { startedAt = float.NaN; }
    }

    public class AudioSource : PlayingBehaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        internal override float Length { get { return clip == null ? 1f : clip.length; } }
        internal override bool Looping { get { return loop; } }
    }

    public class Animation : PlayingBehaviour { }

    public class Camera : Behaviour { }

    // A box centred on its object, 1 x 1 unless its size is set.
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        internal bool Overlaps(Collider2D o)
        {
            Vector3 a = transform.position, b = o.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + o.size.x) / 2 - 0.01f && Math.Abs(a.y - b.y) < (size.y + o.size.y) / 2 - 0.01f;
        }
    }
}
