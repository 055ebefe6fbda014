/*
 * Displays one lucky-draw broadcast line and keeps the message in Msg.
 */
using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol;
using Message.Server.Game.Protocol.ZC;

public class ListItem_LuckyDrawReward : MonoBehaviour {
    private Dictionary<string, UILabel> labelDic;
    private Dictionary<string, UISprite> spriteDic;

    public LuckDrawMsg Msg;

    void Awake() {
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
    }

    public void UpdateInfo(LuckDrawMsg msg) {
        Msg = msg;
        // Dec's placeholders {0}, {1} and {2} receive the player name, item name and item count,
        // in that order.
        labelDic["Msg"].text = string.Format(msg.Dec, msg.PlayerName, msg.ItemName, msg.ItemNum);
    }

}
