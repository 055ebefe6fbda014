// Ground paths without a navigation mesh (a straight line).
using System.Collections.Generic;
using UnityEngine;

public static class NAVMESHUTIL
{
    public static Queue<Util.Vec2> GetPath(Util.Vec2 start, Util.Vec2 end)
    {
        Queue<Util.Vec2> path = new Queue<Util.Vec2>();
        path.Enqueue(new Util.Vec2(end.x, end.y));
        return path;
    }

    public static Vector3 Vec2ToVector3(Util.Vec2 v)
    {
        return new Vector3(v.x, 0f, v.y);
    }
}
