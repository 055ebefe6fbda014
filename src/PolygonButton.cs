using UnityEngine;

/// <summary>
/// Tests whether a ray hits a 2D polygon collider. The ray origin is moved along its direction by
/// its signed distance to a plane that faces opposite the object's forward, and the polygon is
/// checked at the x and y of that point.
/// </summary>
public class PolygonButton : MonoBehaviour {

    public Plane plane;

    void Start()
    {
        plane.SetNormalAndPosition(-transform.forward, transform.position);
    }

    public bool CheckClick(Ray ray)
    {
        var dist = plane.GetDistanceToPoint(ray.origin);
        var pos = ray.origin + ray.direction * dist;

        var poly = GetComponent<PolygonCollider2D >();  

        var result = poly.OverlapPoint(new Vector2(pos.x, pos.y));

        return result;
    }
}
