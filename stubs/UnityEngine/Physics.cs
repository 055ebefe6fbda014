// Stand-in for the Unity engine: colliders, layers, raycasts (state holders; raycasts hit nothing).
namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Behaviour
    {
        public bool OverlapPoint(Vector2 point) => false;
    }
    public class PolygonCollider2D : Collider2D { }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask) => new RaycastHit[0];
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        int mask;
        public int value { get => mask; set => mask = value; }
        public static implicit operator int(LayerMask m) => m.mask;
        public static implicit operator LayerMask(int i) => new LayerMask { mask = i };
        // The project's layer names are engine settings: a name not seen before takes the next free user layer.
        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            int i = System.Array.IndexOf(names, layerName);
            if (i >= 0) return i;
            i = System.Array.FindIndex(names, 8, n => n.Length == 0);
            if (i >= 0) names[i] = layerName;
            return i;
        }
        public static string LayerToName(int layer) => layer >= 0 && layer < 32 ? names[layer] : "";
    }
}
