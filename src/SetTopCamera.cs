// The zone's top-down camera; mapstart and mapend are the
// map's corners on the ground (x, z) that the minimap and the map shader read.
using UnityEngine;

public class SetTopCamera : MonoBehaviour
{
    public static SetTopCamera inst { get { return Singleton<SetTopCamera>.inst; } }

    public Vector2 mapstart = new Vector2(0f, 2000f);
    public Vector2 mapend = new Vector2(2000f, 0f);
}
