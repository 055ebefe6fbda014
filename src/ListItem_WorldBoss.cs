/*
 * List entry for one world boss. Init loads the boss portrait from the monster hud icons and sets
 * the name label. The Go button records the entry in PLAYER.curTBDInfo, then either warns that the
 * player's level is too low or hides the world boss panel and walks the player to the boss's NPC
 * on its map.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public class ListItem_WorldBoss : MonoBehaviour {
    private Dictionary<string, UILabel> labelDic;
    private Dictionary<string, UISprite> spriteDic;
    private UITexture myTexture;
    private TeamBossDungeon info;
    void Awake() {
        labelDic = UI.GetUIElement<UILabel>(transform);
        spriteDic = UI.GetUIElement<UISprite>(transform);
        myTexture = transform.Find("Texture").GetComponent<UITexture>();
        UIEventListener.Get(spriteDic["Go"].gameObject).onClick = OnGoClick;
    }

    void OnGoClick(GameObject go) {
        // This is stored before the level check, so curTBDInfo changes even when the player is
        // refused.
        PLAYER.curTBDInfo = info;
        if (PLAYER.CurrentActorInfo.level < info.MinLevelReq) {
            UI.FloatingBox(TEXT.MESSAGE("LackLevel"), 100, default(Color), 400, "UI");
            return;
        }
        QuestManager.FindTreasureState = false;
        UI.SetVisiblePanel<Panel_WorldBoss>(false);
        // The walk coroutine runs on MapManager, so it keeps going after this panel is hidden.
        MapManager.inst.StartCoroutine(MapManager.inst.StartMoveToTarget(info.MapID, info.NPCName));
    }

    public void Init(TeamBossDungeon info) {
        this.info = info;
        myTexture.material = ResManager.inst.ResLoad("UI/Texture/Hud_Icon/mon/" + info.BossIcon, typeof(Material)) as Material;
        labelDic["Name"].text = info.BossName + info.BossMapName;
    }

}
