/*
 * Shows one camp's leaderboard tab. Selecting the tab asks CampManager for the ranking of the camp
 * whose id is the toggle object's name, then blocks the UI with a wait indicator. Refresh releases
 * that wait and redraws from CampManager's shared state. The bottom bar with the player's own
 * standing is shown only while the viewed camp is the player's own, and celebrity rows reuse grid
 * children before new ones are created.
 */
using UnityEngine;
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;

public class ListItem_CampRankItem : ListItem_RankItem {
    private int mCampType;

    public override void Init() {
        // Param is read as an integer camp type; a non-numeric value makes int.Parse throw.
        mCampType = int.Parse(Param);
    }

    public override void Select(string parent, string child) {
        CampManager.LeaderBoard(IMCUtil.ToInt(UIToggle.current.gameObject.name));
        UI.Wait(true);
    }

    public override void Deselect() { }

    public override void Refresh() {
        UI.ReleaseWait();
        // The bottom bar with name, peerage, prestige and portrait appears only when the camp
        // being viewed is the player's own camp.
        if (CampManager.curCampId == (int)PLAYER.campType) {
            bottom.gameObject.SetActive(true);
            // Celebrities see their rank with both arrows; everyone else sees the condition text,
            // a fixed no-rank text and hidden arrows.
            if (CampManager.isCelebrity) {
                mLabels["Desc"].text = TEXT.MESSAGE("CampFamousMember");
                mLabels["Rank"].text = CampManager.celebrityRank.ToString();
                mSprites["ArrowL"].enabled = true;
                mSprites["ArrowR"].enabled = true;
            } else {
                mLabels["Desc"].text = TEXT.MESSAGE("CampFamousCondi");
                mLabels["Rank"].text = "无排名";
                mSprites["ArrowL"].enabled = false;
                mSprites["ArrowR"].enabled = false;
            }
            mLabels["MyName"].text = PLAYER.CurrentActorInfo.name;
            mLabels["Peerage"].text = CampManager.CampLvName;
            mLabels["Prestige"].text = TEXT.LABEL("Coin5") + ":" + PLAYER.Currrencise[CurrenciesType.Prestige];
            myTexture.material = ResManager.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + PLAYER.CurrentActorInfo.hudIcon, typeof(Material)) as Material;
        } else {
            bottom.gameObject.SetActive(false);
        }

        int g = grid.transform.childCount;
        int i = 0;
        List<CampCelebrity> cc = CampManager.celebrityList;

        // Existing rows are reused first. With 3 children and 5 celebrities, children 0 to 2 are
        // refilled and two rows are created. With 2 celebrities, the next loop hides child 2.
        for (; i < cc.Count; i++) {
            ListItem_CampRankRes li = null;
            if (i < g)
                li = grid.transform.GetChild(i).GetComponent<ListItem_CampRankRes>();
            else
                li = UI.CreateListItem<ListItem_CampRankRes>(grid.transform, Vector3.zero, null, "UI/ListItem/Rank/");
            li.Init(cc[i]);
            li.gameObject.SetActive(true);
        }
        for (; i < g; i++) {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        // Removing any SpringPanel and zeroing the clip offset stops leftover scroll motion, so
        // the rebuilt list starts from its fixed origin.
        DestroyImmediate(grid.transform.parent.GetComponent<SpringPanel>());
        grid.Reposition();
        grid.transform.parent.GetComponent<UIPanel>().clipOffset = Vector2.zero;
        grid.transform.parent.localPosition = new Vector3(111.8f, -1.2f, 0f);
    }
}
