/*
 * Shows one server with its load status and recommendation mark; clicking it makes that server
 * current and switches from the server list to the login panel.
 */
using UnityEngine;

public class ListItem_ServerItem : MonoBehaviour {
    public string Name;
    public bool Select = false;
    public ServerItem Info;
    private UILabel  mName;
    private UISprite mStatus;
    private UISprite mBG;
    private UISprite mRecommand;

    void Awake() {
        mName = transform.FindChild("Label_Name").GetComponent<UILabel>();
        mRecommand = transform.FindChild("Sprite_Recommand").GetComponent<UISprite>();
        mBG = transform.FindChild("Sprite_Bg").GetComponent<UISprite>();
        mStatus = transform.FindChild("Sprite_Status").GetComponent<UISprite>();
        UIEventListener.Get(mBG.gameObject).onClick = OnItemClick;
    }

    public void OnItemClick(GameObject obj) {
        // The selection is stored before the login panel is refreshed and shown.
        ServerManager.Instance.CurServer = Info;
        var panel = UI.GetPanel<Panel_ServerList>();
        panel.SetVisible(false, false);

        var panelLogin = UI.GetPanel<Panel_Login>();
        panelLogin.UpdateServerIP();
        panelLogin.SetVisible(true,false);
    }

    /// <summary>
    /// Awake must run first, since the label and sprites it fetches are written here.
    /// </summary>
    public void Init(ServerItem item) {
        Info = item;
        mName.text = Info.Name;
        // Each of the four known states maps to a colored status sprite; any other state leaves
        // the sprite name from the previous Init unchanged.
        if (Info.StateInfo == ServerItem.State.Download) {
            mStatus.spriteName = "gray";
        }
        else if (Info.StateInfo == ServerItem.State.Busy) {
            mStatus.spriteName = "red";
        }
        else if (Info.StateInfo == ServerItem.State.Crowed) {
            mStatus.spriteName = "yellow";
        }
        else if (Info.StateInfo == ServerItem.State.Normal) {
            mStatus.spriteName = "green";
        }

        if (Info.Recommand) {
            mRecommand.enabled = true;
        }
        else {
            mRecommand.enabled = false;
        }
    }
}
