/*
 * Shows one server group in the server list; a click reports the group name through OnGroupChange
 * and updates the list panel's recommended server.
 */
using UnityEngine;
public class ListItem_ServerGroup : MonoBehaviour {
    public delegate void GroupChange(string name);
    public string Name;
    public ServerGroup Info;
    private UILabel  mName;
    private UISprite mSelect;
    private UISprite mBG;

    public GroupChange OnGroupChange;

    void Awake() {
        mName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        mSelect = transform.FindChild("Sprite_Select").GetComponent<UISprite>();
        mBG = transform.FindChild("Sprite_Bg").GetComponent<UISprite>();
        UIEventListener.Get(mBG.gameObject).onClick = OnGroupClick;
    }

    public void OnGroupClick(GameObject obj) {
        // OnGroupChange must be assigned before the first click, because it is invoked without a
        // null check.
        OnGroupChange(Info.Name);

        var panel = UI.GetPanel<Panel_ServerList>();
        // The group with ID 9999 clears and hides the recommendation; every other group shows the
        // server that ServerManager recommends.
        if (Info.ID != 9999)
        {
            var server = ServerManager.Instance.GetRecommand();
            panel.SetRecommand(server.Name, true);
        }
        else {
            panel.SetRecommand(string.Empty, false);
        }
    }

    public void Select(bool enable) {
        if (enable) {
            mSelect.enabled = true;
        }
        else {
            mSelect.enabled = false;
        }
    }

    public void Init(ServerGroup group) {
        Info = group;
        mName.text = Info.Name;
    }
}
