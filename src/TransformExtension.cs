using UnityEngine;

// Transform helpers written as extension methods.
public static class TransformExtension
{
    public static void ChangeLayersRecursively(this Transform transform, string layerName)
    {
        ZooUtil.ChangeLayersRecursively(transform, layerName);
    }
}
