/*
 * Keeps a one-shot record of a panel layer for each panel type. StorePanelLayer saves it, and
 * RecoverPanelLayer returns and removes it, or returns -1 when nothing is stored.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 管理面板的Layer
/// </summary>
public static class LayerManager
{
    /// <summary>
    /// 临时存储 为改变的LayerValue
    /// </summary>
    private static Dictionary<System.Type, int> mStoreLayerList = new Dictionary<System.Type, int>();
    public static void StorePanelLayer(System.Type key,int layer)
    {
        // Dictionary.Add throws if this type is already stored and has not been recovered.
        mStoreLayerList.Add(key, layer);
    }

    public static int RecoverPanelLayer(System.Type key)
    {
        int layer = -1;
        if(!mStoreLayerList.ContainsKey(key))
        {
            return -1;
        }

        layer = mStoreLayerList[key];
        mStoreLayerList.Remove(key);
        return layer;
    }
}
