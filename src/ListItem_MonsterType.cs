using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A monster type toggle of the monster handbook (0 is every type).
/// </summary>
public class ListItem_MonsterType : MonoBehaviour
{
    public int myTypeID;

    public void OnInit(int typeID, string name)
    {
        myTypeID = typeID;
        Dictionary<string, UILabel> mLabels = UI.GetUIElement<UILabel>(transform);
        mLabels["Name"].text = name;
    }
}
