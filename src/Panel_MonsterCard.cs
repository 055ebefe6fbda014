/*
 * Shows a single monster's card. ShowMonster makes the panel visible, looks up its labels and
 * sprites by name and fills them from a MonsterInfo, and a click on the background frame hides the
 * panel again.
 */
using System.Collections.Generic;
using DataProperty;
using Share;
using UnityEngine;

public class Panel_MonsterCard : IPanel
{
    DataList monster_list;

    //Monster card
    Dictionary<string, UILabel> moninfolabel;
    Dictionary<string, UISprite> moninfosprite;
    public int pagecount = 1;

    //Atlases: MonsterHead
    UIAtlas atlas;

    public void Init()
    {
        UIEventListener.Get(transform.Find("_FrameBG").gameObject).onClick = OnClose;
    }

    public void ShowMonster(MonsterInfo monInfo, int index)
    {
        UI.SetVisiblePanel<Panel_MonsterCard>(true, false);

        // The name lookups are fetched again on every call, and each key used below must exist
        // among the panel's children.
        moninfolabel = UI.GetUIElement<UILabel>(transform);

        moninfosprite = UI.GetUIElement<UISprite>(transform);

        monster_list = DataListManager.inst.GetDataList("MonsterCardList");

        moninfolabel["name"].text = monInfo.monster_name;

        // Shows the given 1-based index over the size of the whole MonsterCardList, e.g. <3/40>,
        // whatever type filter the caller applied.
        moninfolabel["YeShu"].text = "<" + index.ToString() + "/" + monster_list.Count.ToString() + ">";

        //基础属性
        moninfolabel["Liliang00"].text = monInfo.basic_str.ToString();

        moninfolabel["ZhiLi00"].text = monInfo.basic_int.ToString();

        moninfolabel["NaiLi00"].text = monInfo.basic_con.ToString();

        moninfolabel["XiYun00"].text = monInfo.basic_luck.ToString();

        //背景信息
        moninfolabel["01"].text = monInfo.attr1;

        moninfolabel["02"].text = monInfo.attr2;

        moninfolabel["fuben"].text = monInfo.mongrade;

        moninfolabel["ditu"].text = monInfo.map;

        moninfolabel["dengji"].text = "(" + monInfo.level.ToString() + "级)";

        moninfosprite["MonsterCard"].spriteName = monInfo.icon_name;
    }

    public void OnClose(GameObject go)
    {
        UI.SetVisiblePanel<Panel_MonsterCard>(false, false);
    }
}
