// Stand-in for the Unity engine: colliders, layers, raycasts (against box colliders as world-axis boxes), a 2D polygon's point test.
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
        public virtual bool OverlapPoint(Vector2 point) => false;
    }
    public class PolygonCollider2D : Collider2D
    {
        // A new collider's shape, where nothing set its points: a square of one unit at its object's place.
        public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(-0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, -0.5f) };
        public Vector2 offset;

        // Whether the world point lies in the polygon, its points placed by the object's transform (even-odd rule).
        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 p = transform.InverseTransformPoint(new Vector3(point.x, point.y, transform.position.z));
            bool inside = false;
            for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
            {
                Vector2 a = points[i] + offset, b = points[j] + offset;
                if ((a.y > p.y) != (b.y > p.y) && p.x < a.x + (p.y - a.y) * (b.x - a.x) / (b.y - a.y)) inside = !inside;
            }
            return inside;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        // Every enabled BoxCollider of an active object in the mask that the ray meets within maxDistance, nearest first (slab test, rotation ignored).
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new System.Collections.Generic.List<RaycastHit>();
            foreach (BoxCollider b in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                if (!b.enabled || (layerMask & 1 << b.gameObject.layer) == 0) continue;
                Vector3 s = b.transform.lossyScale, c = b.transform.position + Vector3.Scale(s, b.center), h = Vector3.Scale(s, b.size) * 0.5f;
                Vector3 oc = ray.origin - c, dir = ray.direction;
                float[] os = { oc.x, oc.y, oc.z }, ds = { dir.x, dir.y, dir.z }, es = { h.x, h.y, h.z };
                float near = 0, far = maxDistance;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    float o = os[i], d = ds[i], e = System.Math.Abs(es[i]);
                    if (System.Math.Abs(d) < 1e-6f) { if (System.Math.Abs(o) > e) near = far + 1; continue; }
                    float t1 = (-e - o) / d, t2 = (e - o) / d;
                    near = System.Math.Max(near, System.Math.Min(t1, t2)); far = System.Math.Min(far, System.Math.Max(t1, t2));
                }
                if (near <= far) hits.Add(new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = b });
            }
            hits.Sort((x, y) => x.distance.CompareTo(y.distance));
            return hits.ToArray();
        }
    }

    public struct LayerMask
    {
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "", "", "", "Character", "", "Map", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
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
