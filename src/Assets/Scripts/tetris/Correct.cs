/*
 * Extension that snaps a world position to integer grid coordinates, dropping z.
 */
using UnityEngine;

public static class Correct
{
    public static Vector2 Round(this Vector3 v)
    {
        int x = Mathf.RoundToInt(v.x);
        int y = Mathf.RoundToInt(v.y);
        return new Vector2(x, y);
    }
}
