// The title tab of the character sheet. It lists the
// player's titles (PLAYER.titleDic); a tap wears the title or, when worn, takes it off.
using System.Collections.Generic;
using UnityEngine;

public class Panel_Title : MonoBehaviour
{
    /// <summary>
    /// Rows created by the last OnInvalidate, destroyed by the next one.
    /// </summary>
    private List<GameObject> mItems = new List<GameObject>();

    void OnEnable()
    {
        // The list is rebuilt every time the tab becomes active.
        OnInvalidate();
    }

    public void OnInvalidate()
    {
        foreach (GameObject go in mItems)
            Destroy(go);
        mItems.Clear();
        Transform grid = transform.FindChild("ScrollView/Grid");
        int n = 0;
        foreach (Title title in PLAYER.titleDic.Values)
        {
            GameObject go = OBJ.CreateObject("UI/ListItem/ListItem_Title", grid, true);
            // The row's name stores the title Id; OnTitleClick parses it back.
            go.name = title.Id.ToString();
            go.transform.localPosition = new Vector3(0f, -80f * n++, 0f);
            go.transform.FindChild("Label_name").GetComponent<UILabel>().text = title.Name;
            // isEquip of -1 means the title is not worn; any other value shows the worn mark.
            go.transform.FindChild("Sprite_equip").gameObject.SetActive(title.isEquip != -1);
            UIEventListener.Get(go).onClick += OnTitleClick;
            mItems.Add(go);
        }
    }

    private void OnTitleClick(GameObject go)
    {
        Title title;
        // The title may have left titleDic since the row was built, and then nothing is sent.
        if (PLAYER.titleDic.TryGetValue(int.Parse(go.name), out title))
            NET.GAME_REQ.Request_EquipTitle(title.isEquip != -1 ? -1 : title.Id);
    }
}
