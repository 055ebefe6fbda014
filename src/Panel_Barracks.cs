// The select-character screen: the account's characters and an add slot,
// enter the world with the selected one, delete it (after a yes), or go back to login.
using System.Collections.Generic;
using Message.Server.Barrack.Protocol.Client;
using UnityEngine;

public class Panel_Barracks : IPanel
{
    Transform mGrid;
    UILabel mName;
    List<ListItem_CharSelectBtn> mSlots = new List<ListItem_CharSelectBtn>();
    int mSelected;
    /// <summary>
    /// Starts at -1 so the first OnUpdate always rebuilds. After that it holds the shown count, and
    /// any change in the server's count (such as after a delete) rebuilds the slots.
    /// </summary>
    int mShownCount = -1;

    override protected void OnAwake()
    {
        UI.AddPanel<Panel_Barracks>(this);
        mGrid = transform.Find("Grid");
        mName = transform.Find("Label_Name").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Button_Enter").gameObject).onClick = OnEnterClick;
        UIEventListener.Get(transform.Find("Button_Delete").gameObject).onClick = OnDeleteClick;
        UIEventListener.Get(transform.Find("Button_Back").gameObject).onClick = OnBackClick;
    }

    override protected void OnOpen()
    {
        Rebuild();
    }

    override protected void OnUpdate()
    {
        if (mShownCount != NET.BARRACK_RES.GetCharacterArray().Count) Rebuild();
    }

    void Rebuild()
    {
        List<PKS_BC_CHARACTER_INFO> list = NET.BARRACK_RES.GetCharacterArray();
        // Old slots are destroyed at once so the new ones are not laid out next to them.
        foreach (ListItem_CharSelectBtn slot in mSlots) GameObject.DestroyImmediate(slot.gameObject);
        mSlots.Clear();
        mShownCount = list.Count;
        // Selection defaults to the first character and moves to the one matching
        // current_character_uid. With no characters it stays 0, which is the add slot.
        mSelected = 0;
        for (int i = 0; i < list.Count; i++)
            if (list[i].uid == PLAYER.current_character_uid) mSelected = i;
        // Runs one extra time to add the slot with null info, named Char_Add, with UID -1 and
        // never preselected. For example, two characters make three slots.
        for (int i = 0; i <= list.Count; i++)
        {
            ListItem_CharSelectBtn slot = UI.CreateListItem<ListItem_CharSelectBtn>(mGrid, Vector3.zero);
            PKS_BC_CHARACTER_INFO info = i < list.Count ? list[i] : null;
            slot.name = info != null ? "Char_" + info.charName : "Char_Add";
            slot.OnInit(info, i == mSelected && info != null, i, OnSlotClick, info != null ? info.exp : 0);
            slot.UID = info != null ? info.uid : -1;
            mSlots.Add(slot);
        }
        ShowSelected();
    }

    void ShowSelected()
    {
        List<PKS_BC_CHARACTER_INFO> list = NET.BARRACK_RES.GetCharacterArray();
        mName.text = mSelected < list.Count ? list[mSelected].charName : string.Empty;
        // Writing the uid back means the next Rebuild selects the same character again.
        if (mSelected < list.Count) PLAYER.current_character_uid = list[mSelected].uid;
    }

    void OnSlotClick(int index)
    {
        // Guards against an index left over from before a rebuild shrank the slots.
        if (mSelected < mSlots.Count) mSlots[mSelected].Toggle(false);
        mSelected = index;
        mSlots[index].Toggle(true);
        ShowSelected();
    }

    int SelectedUid()
    {
        List<PKS_BC_CHARACTER_INFO> list = NET.BARRACK_RES.GetCharacterArray();
        // Returns -1 when the add slot is selected. Delete stops on this value, while Enter sends
        // it as it is.
        return mSelected < list.Count ? list[mSelected].uid : -1;
    }

    void OnEnterClick(GameObject go)
    {
        NET.BARRACK_REQ.Request_ConnectToZone(1, SelectedUid());
    }

    void OnDeleteClick(GameObject go)
    {
        if (SelectedUid() == -1)
        {
            UI.MessageBox("BARRACK_NO_SELECTED");
            return;
        }
        UI.MessageBox_YesNo("BARRACK_DELETE_CONFIRM", OnDeleteAnswer);
    }

    void OnDeleteAnswer(bool isYes)
    {
        if (!isYes) return;
        UI.Wait();
        NET.BARRACK_REQ.Request_DeleteCharacter(SelectedUid());
    }

    void OnBackClick(GameObject go)
    {
        // Reconnects before returning to the login scene.
        NET.Reconnect();
        Singleton<GameManager>.inst.ChangeScene("Login");
    }
}
