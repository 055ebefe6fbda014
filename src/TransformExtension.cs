// The Transform.ChangeLayersRecursively extension.
using UnityEngine;

public static class TransformExtension
{
    /// <summary>
    /// Lets callers write transform.ChangeLayersRecursively(name); the work is done by ZooUtil.
    /// </summary>
    public static void ChangeLayersRecursively(this Transform transform, string layerName)
    {
        ZooUtil.ChangeLayersRecursively(transform, layerName);
    }
}
