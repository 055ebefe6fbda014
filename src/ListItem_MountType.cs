using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A mount type toggle of the mount list (0 is every type).
/// </summary>
public class ListItem_MountType : MonoBehaviour
{
    public int myTypeID;

    public void OnInit(int typeID, string name)
    {
        myTypeID = typeID;
        Dictionary<string, UILabel> mLabels = UI.GetUIElement<UILabel>(transform);
        mLabels["Name"].text = name;
    }
}
