/*
 * Drives a world map panel. Zone data rows with a positive AreaID are wrapped in WorldMapInfo and
 * grouped by area, and each frame a left click is ray-tested against the area regions. Clicking an
 * unlocked area opens a submenu listing its maps, and each entry calls WorldMapInfo.Wrap, which
 * hands the zone ID back to the panel's WrapToMap coroutine. Area 9 instead asks for confirmation
 * and sends the player to a map chosen by level. Both teleport paths end the same way: they set
 * PLAYER.WrapToWorldMapIndex, clear auto pathfinding, put the actor in the WRAP state and hide the
 * panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using Share;
using Util;
using System;


/// <summary>
/// Read-only view over one Zone data row, giving the map's name, area and unlock level by field
/// name; Wrap is the teleport request for that map.
/// </summary>
class WorldMapInfo
{
    DataProperty.Data mData;
    public WorldMapInfo(DataProperty.Data data)
    {
        mData = data;
    }

    public int ID
    {
        get { return mData.ID; }
    }

    public string Name
    {
        get { return mData.GetString("mapName"); }
    }

    public int AreaID
    {
		get { return mData.GetInt("AreaID"); }
	}

    public string AreaName
    {
        get { return mData.GetString("AreaName"); }
    }

    public int OpenLv
    {
        get { return mData.GetInt("mapLv"); }
    }

    /// <summary>
    /// Refuses with a floating message when the map's PVPType is above zero and the player has no
    /// camp, or when the map is the zone the player is already in. Otherwise it turns off
    /// PLAYER.AutoCommitQuest and runs WrapToMap on the panel, because this class derives from
    /// nothing and so has no StartCoroutine of its own.
    /// </summary>
    public void Wrap()
    {
        int pvpType = mData.GetInt("PVPType");
        if (CampManager.CurCamp == null && pvpType > 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("NoCamp"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        if (ID == Singleton<MapManager>.inst.zoneID)
        {
            UI.FloatingBox(TEXT.MESSAGE("CantMove"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
            return;
        }
        PLAYER.AutoCommitQuest = false;
        Panel_WorldMap panel = UI.GetPanel<Panel_WorldMap>();
        panel.StartCoroutine(panel.WrapToMap(ID));
    }
}

/// <summary>
/// 世界地图
/// </summary>
public class Panel_WorldMap : IPanel
{
    /// <summary>
    /// Parallel to buttonAry: OnUpdate pairs the i-th region with the i-th texture, and OnOpen
    /// indexes it by area number minus one, so both depend on the children's hierarchy order.
    /// </summary>
    UITexture[]					checkMarkAry;
    PolygonButton[]				buttonAry;
    /// <summary>
    /// Maps each area ID to its maps, in the order the Zone list yields them; the first entry's
    /// OpenLv stands for the whole area's unlock level.
    /// </summary>
    Dictionary<int, List<WorldMapInfo>> mapDic = new Dictionary<int, List<WorldMapInfo>>();
    
    GameObject					bg_texture;
    GameObject					subMenu;
    UISprite					MenuBg;
    UISprite					MenuClose;
    /// <summary>
    /// The maps of the area whose submenu was last opened; OnMapBtnClick indexes into it.
    /// </summary>
    List<WorldMapInfo>			mapList;
    UITexture					icon;
    Transform					Wu;
    Transform                   LabBg;
    UILabel mCampBattleStart;
    /// <summary>
    /// Kept so OnUpdate can ignore clicks on the map while the confirmation box is showing.
    /// </summary>
    IPanel                      PVP2ConfirmPanel;
    /// <summary>
    /// Static guide hook; its Done is invoked after the submenu opens and after a submenu entry is
    /// clicked.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    /// <summary>
    /// The area number that opens the confirmation box instead of a submenu.
    /// </summary>
    private const int PVP2Map = 9;
    
	protected override void OnAwake()
    {
        UI.AddPanel<Panel_WorldMap>(this);
        EnableFade(0.35f, 0.25f);

        // Each of the nine areas has its region (a PolygonButton with its collider) and its marker "Map_<area>" over the area's label, as the prefab held them, in a row across the map.
        for (int n = base.transform.GetComponentsInChildren<PolygonButton>().Length + 1; n <= 9; n++)
        {
            Transform marker = base.transform.Find("Map_" + n);
            marker.GetComponent<UITexture>();
            marker.GetComponent<PolygonButton>();
            marker.GetComponent<PolygonCollider2D>();
            marker.localPosition = new Vector3(n * 120 - 600, 0f, 0f);
            marker.Find("Label").GetComponent<UILabel>();
        }
        // GetComponentsInChildren also returns UITextures that are not area markers, such as the
        // one named "Texture", which OnOpen filters out by name.
        buttonAry = base.transform.GetComponentsInChildren<PolygonButton>();
        checkMarkAry = base.transform.GetComponentsInChildren<UITexture>();
        mCampBattleStart = base.transform.FindChild("Label_CampBattleStart").GetComponent<UILabel>();

        subMenu = base.transform.Find("SubMenu").gameObject;
        subMenu.SetActive(false);
        icon = base.transform.Find("Icon").GetComponent<UITexture>();
        MenuBg = base.transform.Find("SubMenu/bg").GetComponent<UISprite>();
        MenuClose = base.transform.Find("SubMenu/Sprite_CloseMenu").GetComponent<UISprite>();
        Wu = base.transform.Find("Tex_wu");
        LabBg = base.transform.Find("Lab_bg");

        UIEventListener.Get(base.transform.Find("Sprite_Close").gameObject).onClick = OnClick_Close;
        UIEventListener.Get(MenuClose.gameObject).onClick = OnClick_CloseMenu;

        // Only rows with an AreaID above zero become menu entries; null rows and rows without an
        // area are skipped.
        DataProperty.DataList list = DataListManager.inst.GetDataList("Zone");
        int indexCount = 0;
        foreach (KeyValuePair<int, DataProperty.Data> pair2 in list)
        {
            DataProperty.Data property = pair2.Value;
            if (property != null && property.GetInt("AreaID") > 0)
            {
                WorldMapInfo map = new WorldMapInfo(property);
                AddMapInfo(map);
                indexCount++;
            }
        }

        Texture2D baseTexture = Singleton<ResManager>.inst.ResLoad("UI/Texture/WorldMap/new_word map", typeof(Texture2D)) as Texture2D;
        transform.Find("Texture").GetComponent<UITexture>().mainTexture = baseTexture;
    }

    /// <summary>
    /// Appends to the area's list and creates the list the first time the area is seen, so maps
    /// keep their Zone list order within an area.
    /// </summary>
    void AddMapInfo(WorldMapInfo mapInfo)
    {
        if (mapDic.ContainsKey(mapInfo.AreaID))
        {
            mapDic[mapInfo.AreaID].Add(mapInfo);
        }
        else
        {
            List<WorldMapInfo> infoList = new List<WorldMapInfo>();
            infoList.Add(mapInfo);
            mapDic.Add(mapInfo.AreaID, infoList);
        }
    }

    /// <summary>
    /// Sizes the menu for the current mapList before showing it. With 3 maps the background is
    /// 3*75+75 = 300 high and the close button sits at y = (3/2)*75 + 3.5 = 78.5, because the
    /// division is integer. The menu starts at y = 550 and tweens to the centre over 0.2 s.
    /// </summary>
    void InitSubMenu()
    {
        SOUND.PlaySound("Sound/system/skill_window_close");
        subMenu.transform.localPosition = new Vector2(0f, 550f);
        MenuBg.height = mapList.Count * 75 + 75;
        MenuClose.transform.localPosition = new Vector2(237, (mapList.Count / 2) * 75 + 3.5f);

        subMenu.SetActive(true);
        TweenPosition.Begin(subMenu, 0.2f, Vector2.zero);
        UIGrid grid = subMenu.transform.Find("Grid").GetComponent<UIGrid>();
        // Takes grid children by index, so the grid must have at least as many children as mapList
        // has entries.
        for (int i = 0; i < mapList.Count; i++)
        {
            Transform tran = grid.transform.GetChild(i);
            tran.name = "Map" + (i + 1);   // the entry's number, which OnMapBtnClick reads, as the prefab named it
            tran.gameObject.SetActive(true);
            UILabel label = tran.GetComponentInChildren<UILabel>();
            label.text = mapList[i].Name;
            UIEventListener.Get(tran.gameObject).onClick = OnMapBtnClick;
        }
        // Hides the unused slots up to index 3; with 2 maps, children 2 and 3 are hidden.
        for (int i = mapList.Count; i < 4; i++)
        {
            grid.transform.GetChild(i).gameObject.SetActive(false);
        }
        grid.Reposition();

        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }

    }

    void OnMapBtnClick(GameObject go)
    {
        // Only the last character of the name is read, so "Map3" gives 3 and selects mapList[2];
        // an entry number above 9 would lose its leading digits.
        int i = ZALVEROUtil.ToInt(go.name.Substring(go.name.Length - 1, 1));
        mapList[i - 1].Wrap();
        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }
    }

    /// <summary>
    /// Handles a left click only while the submenu is closed and no confirmation box is up. Each
    /// region is ray-tested, and every region that is not hit loses its highlight.
    /// </summary>
    protected override void OnUpdate()
    {
		if (Input.GetMouseButtonDown(0) && !subMenu.activeSelf) 
		{
            if (PVP2ConfirmPanel != null && PVP2ConfirmPanel.gameObject.activeSelf)
            {
                return;
            }

            Ray inputRay = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
            for (int i = 0; i < buttonAry.Length; i++)
            {
                if (buttonAry[i].CheckClick(inputRay))
                {
                    // The area number is the last underscore-separated part of the paired
                    // texture's name, so "Map_4" gives 4; int.Parse throws if that tail is not
                    // numeric.
                    string[] strs = checkMarkAry[i].name.Split('_');
                    string areaIDStr = strs[strs.Length - 1];
                    int curAreaID = int.Parse(areaIDStr);
                    if (curAreaID == PVP2Map)
                    {
                        // Failing verification 122 shows a message and returns at once, leaving
                        // the remaining regions unchecked.
                        if (!Util.Verification.Verify(122, PLAYER.CurrentActor))
                        {
                            UI.FloatingBox(TEXT.MESSAGE("PVPEnterLimit"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
                            return;
                        }

                        string mes = TEXT.MESSAGE("PVPEnter");
                        PVP2ConfirmPanel = UI.MessageBoxInfo1(mes, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", MsgBoxEnterCallback);
                    }
                    else if (mapDic.ContainsKey(curAreaID) && (PLAYER.CurrentActorInfo.level >= mapDic[curAreaID][0].OpenLv))
                    {
                        checkMarkAry[i].enabled = true;
                        mapList = mapDic[curAreaID];
                        InitSubMenu();
                    }
                }
                else
                {
                    checkMarkAry[i].enabled = false;
                }
            }
		}
    }

    /// <summary>
    /// Runs when the area 9 box closes. On yes, it requires a ticket card with pileNum above zero,
    /// and PVPExpManager picks the target map from the player's level rather than from the click.
    /// Unlike WrapToMap, it also clears QuestManager.FindTreasureState and PLAYER.curQuestInfo.
    /// </summary>
    void MsgBoxEnterCallback(bool isYes)
    {
        if (isYes)
        {
            Share.CardInfo card = PLAYER.GetCardByID(PVPExpManager.Inst.TicketId);
            if (card != null && card.pileNum > 0)
            {
                PLAYER.WrapToWorldMapIndex = PVPExpManager.Inst.GetSuitableMapId(PLAYER.CurrentActorInfo.level);
                PLAYER.isAutoPathfinding = 0;
                PLAYER.autoPFTarget = string.Empty;
                PLAYER.autoPFType = -1;
                QuestManager.FindTreasureState = false;
                PLAYER.CurrentActorInfo.WrapInfo = Share.Actor_Info.QuestWrapStatus.Start;
                PLAYER.CurrentActor.ChangeState(CharacterState.WRAP);
                PLAYER.curQuestInfo = null;
                SetVisible(false, false);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("PVPExpTicketNotEnough"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
            }
        }
    }

    /// <summary>
    /// Loads the player's HUD icon, parents it 50 units above the label of the area that holds the
    /// current zone, and highlights that area. If GetCurMapIdx returns -1, the icon stays where it
    /// is.
    /// </summary>
    protected override void OnOpen()
    {
        icon.material = Singleton<ResManager>.inst.ResLoad("UI/Texture/Hud_Icon/pc/" + PLAYER.CurrentActorInfo.hudIcon, typeof(Material)) as Material;
        int mapIdx = GetCurMapIdx();
        if (mapIdx > 0)
        {
            icon.transform.parent = checkMarkAry[mapIdx - 1].GetComponentInChildren<UILabel>().transform;
            icon.transform.localPosition = new Vector3(0f, 50f, 0f);
            checkMarkAry[mapIdx - 1].enabled = true;
        }
        // Here area 8, not PVP2Map, is the area whose unlocking shows the battle countdown.
        int pvp2MapID = 8;
        foreach (UITexture item in checkMarkAry)
        {
            UILabel label = item.GetComponentInChildren<UILabel>();
            if (label && item.name != "Texture")
            {
                // The area number is the name after its fourth character, so "Map_6" gives 6; it
                // selects the matching "Wu_" texture and "bg_" sprite.
                int idx = ZALVEROUtil.ToInt(item.name.Substring(4, item.name.Length - 4));
                UITexture texture = Wu.transform.Find("Wu_" + idx).GetComponent<UITexture>();
                UISprite sprite = LabBg.transform.Find("bg_" + idx).GetComponent<UISprite>();
                //打开开放
                if (mapDic.ContainsKey(idx) && PLAYER.CurrentActorInfo.level >= mapDic[idx][0].OpenLv)
                {
                    //区域名称
                    label.text = mapDic[idx][0].AreaName;
                    // Gold, that is 255/190/25 on the 0 to 255 scale.
                    label.color = new Color(255 / 255f, 190 / 255f, 25 / 255f);
                    texture.enabled = false;
                    sprite.enabled = true;
                    if (idx == pvp2MapID)
                    {
                        UpdateCampPVP();
                    }
                }
                else if (mapDic.ContainsKey(idx))
                {
                    // A locked area shows the level text followed by its unlock level; an area
                    // without maps keeps its label text.
                    label.text = TEXT.LABEL("LevelOpen") + mapDic[idx][0].OpenLv;
                }
            }
        }
        // Failing verification 114 clears the countdown, even if UpdateCampPVP has just set it.
        if (!Util.Verification.Verify(114, PLAYER.CurrentActor))
        {
            mCampBattleStart.text = string.Empty;
        }
    }

    /// <summary>
    /// Chooses one of two countdowns by server-synced time. Between CurCleanTime and CurRefreshTime
    /// it shows the minutes left to CurRefreshTime; between the honor CleanTime and CanInTime it
    /// shows the minutes left to StartTime. Minutes are truncated, so 90 min 40 s shows 90.
    /// </summary>
    void UpdateCampPVP()
    {
        CampBattleManager campMgr = Singleton<CampBattleManager>.inst;
        DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
        HonorBattleManager honor = Singleton<HonorBattleManager>.inst;
        if (now >= campMgr.CurCleanTime && now < campMgr.CurRefreshTime)
        {
            TimeSpan span = campMgr.CurRefreshTime - now;
            int valTime = (int)span.TotalMinutes;
            mCampBattleStart.text = string.Format(TEXT.LABEL("CampBattleStartRest"), valTime);
            mCampBattleStart.color = new Color(255 / 255f, 190 / 255f, 25 / 255f);
        }
        else if (now >= honor.CleanTime && now < honor.CanInTime)
        {
            TimeSpan span = honor.StartTime - now;
            int valTime = (int)span.TotalMinutes;
            mCampBattleStart.text = string.Format(TEXT.LABEL("HonorBattleStartRest"), valTime);
            mCampBattleStart.color = new Color(255 / 255f, 190 / 255f, 25 / 255f);
        }
        else
        {
            mCampBattleStart.text = string.Empty;
        }
    }

    /// <summary>
    /// Returns the key of the first area whose list holds a map with the current zone ID, or -1
    /// when no area lists that zone.
    /// </summary>
    int GetCurMapIdx()
    {
        foreach (var item in mapDic)
        {
            foreach (var info in item.Value)
            {
                if (info.ID == Singleton<MapManager>.inst.zoneID)
                {
                    return item.Key;
                }
            }
        }
        return -1;
    }

    #region UI事件

    void OnClick_CloseMenu(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        subMenu.SetActive(false);
    }

    //关闭界面
    void OnClick_Close(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        SetVisible(false, false);
    }

    #endregion

    /// <summary>
    /// Coroutine behind WorldMapInfo.Wrap: it plays the click sound, waits 0.1 s, then checks in
    /// order. A camp battle map is refused if CampBattleManager rejects the actor or the honor
    /// window is open. A map in PVPExpManager's list needs a ticket and is replaced by a map chosen
    /// by level; any other map is used as given.
    /// </summary>
    public IEnumerator WrapToMap(int id)
	{
        SOUND.PlaySound(SOUND_PATH.BtnClick1);

		yield return new WaitForSeconds(0.1f);

        if (Singleton<CampBattleManager>.inst.IsBattleMap(id))
        {
            bool res = Singleton<CampBattleManager>.inst.CanEnterWorldMap(PLAYER.CurrentActor);
            DateTime now = Singleton<RefreshTimer>.inst.GetSyncTime();
            HonorBattleManager honor = Singleton<HonorBattleManager>.inst;
            if (!res)
            {
                UI.FloatingBox(TEXT.MESSAGE("CampBattleMapClose"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");

                yield break;
            }
            else if (now >= honor.CleanTime && now < honor.CanInTime)
            {
                UI.FloatingBox(TEXT.MESSAGE("CampBattleMapClose"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
                yield break;
            }
        }

        if (PVPExpManager.Inst.MapList.ContainsKey(id))
        {
            Share.CardInfo card = PLAYER.GetCardByID(PVPExpManager.Inst.TicketId);
            if (card != null && card.pileNum > 0)
            {
                PLAYER.WrapToWorldMapIndex = PVPExpManager.Inst.GetSuitableMapId(PLAYER.CurrentActorInfo.level);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("PVPExpTicketNotEnough"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
                yield break;
            }
        }
        else
        {
            PLAYER.WrapToWorldMapIndex = id;
        }

        PLAYER.isAutoPathfinding = 0;
        PLAYER.autoPFTarget = string.Empty;
        PLAYER.autoPFType = -1;

        PLAYER.CurrentActorInfo.WrapInfo = Share.Actor_Info.QuestWrapStatus.Start;
        PLAYER.CurrentActor.ChangeState(CharacterState.WRAP);
        SetVisible(false, false);
    }
}
