/*
 * Loads a prefab through ResManager, instantiates it and optionally parents it; returns null when
 * loading fails.
 */
using UnityEngine;
using System;


public static class OBJ  {
    public static GameObject CreateObject(string path, Transform parent = null, bool isResetTransform = false)
    {
        var res = Singleton<ResManager>.inst.ResLoad(path, typeof(GameObject));
        if (res != null)
        {
            GameObject go = UnityEngine.Object.Instantiate(res) as GameObject;
            if (parent != null && go != null)
            {
                // Setting transform.parent keeps the world pose, so isResetTransform sets the
                // local position and rotation to identity and the scale to one. The reset happens
                // only when a parent is given.
                go.transform.parent = parent;

                if (isResetTransform)
                {
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localRotation = Quaternion.identity;
                    go.transform.localScale = Vector3.one;
                }
            }

            return go;
        }
        return null;
    }


}
