/*
 * Draws one page of the dungeon world map, which has a Normal and an Elite set of stage buttons;
 * only the set matching the current mode is shown. OnInvalidate reads the player's map data for
 * PageIndex and sets each stage's locked, unlocked or in-progress sprites and its stars. Clicking
 * a stage finds the matching dungeon and opens the dungeon entry panel, unless the player's level
 * is too low. One glow effect is moved onto the in-progress stage. PageIndex and the mode must be
 * set before OnInvalidate or UpdateTexture, since both read them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DataProperty;
using Share;

public class ScrollViewItem_DungeonMap : MonoBehaviour
{

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Transform mNormalTrans;
    private Transform mEliteTrans;
    /// <summary>
    /// Keys count from 0 while button names count from 1, so key 0 holds "NormalStage1".
    /// </summary>
    private Dictionary<int, Transform> mNormalBtns = new Dictionary<int, Transform>();
    private Dictionary<int, Transform> mEliteBtns = new Dictionary<int, Transform>();

    /// <summary>
    /// Chooses which button set, name prefix and player dungeon tables the click and refresh code
    /// use.
    /// </summary>
    private Panel_DungeonMap.Mode mMode;

    public int PageIndex;

    private UITexture texture;

    private GameObject EffProcessing;

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        texture = transform.Find("Root/Texture").GetComponent<UITexture>();
        mNormalTrans = transform.FindChild("Root").FindChild("Normal");
        mEliteTrans = transform.FindChild("Root").FindChild("Elite");

        // Each button is looked up by name up to the child count, so the children must be named
        // NormalStage1 to NormalStageN with no gaps. UIDragScrollView lets a drag that starts on a
        // button still scroll the view.
        for (int i = 0; i < mNormalTrans.childCount; i++)
        {
            Transform btn = mNormalTrans.FindChild("NormalStage" + (i + 1));
            btn.gameObject.AddComponent<UIDragScrollView>();
            UIEventListener.Get(btn.gameObject).onClick += OnDungeonClick;
            mNormalBtns.Add(i, btn);
        }

        for (int i = 0; i < mEliteTrans.childCount; i++)
        {
            Transform btn = mEliteTrans.FindChild("EliteStage" + (i + 1));
            btn.gameObject.AddComponent<UIDragScrollView>();
            UIEventListener.Get(btn.gameObject).onClick += OnDungeonClick;
            mEliteBtns.Add(i, btn);
        }

        // The page starts in Normal mode with the Elite buttons hidden.
        SetMode(Panel_DungeonMap.Mode.Normal);

        // One effect instance is shared by all stages and moved to whichever stage is in progress;
        // it starts hidden.
        EffProcessing = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_guankaqiziwaifaguang", transform);
        EffProcessing.gameObject.SetActive(false);
    }

    public void SetMode(Panel_DungeonMap.Mode mode)
    {
        mMode = mode;

        if (mode == Panel_DungeonMap.Mode.Normal)
        {
            mEliteTrans.gameObject.SetActive(false);
            mNormalTrans.gameObject.SetActive(true);
        }
        else if (mode == Panel_DungeonMap.Mode.Elite)
        {
            mEliteTrans.gameObject.SetActive(true);
            mNormalTrans.gameObject.SetActive(false);
        }
    }

    public void OnInvalidate()
    {
        UpdateDungeonStatus();
    }

    public void UpdateTexture()
    {
        // The page texture is loaded by its 1-based page number, so PageIndex 0 loads
        // "UI/Dungeon/1".
        Texture2D tex = Singleton<ResManager>.inst.ResLoad("UI/Dungeon/" + (PageIndex + 1), typeof(Texture2D)) as Texture2D;
        texture.mainTexture = tex;
        
    }

    private void OnDungeonClick(GameObject go)
    {
        // Any click first hides the in-progress glow.
        if (EffProcessing.gameObject.activeSelf) { EffProcessing.gameObject.SetActive(false); }
            
        string prevName = mMode == Panel_DungeonMap.Mode.Elite ? "EliteStage" : "NormalStage";
        // Removing the mode's prefix from the button name leaves its stage number, so
        // "EliteStage3" gives 3.
        int index = ZALVEROUtil.ToInt(go.name.Replace(prevName, string.Empty));

        List<int> list = null;
        Dictionary<int, DungeonInfo> dict = null;

        if (mMode == Panel_DungeonMap.Mode.Normal)
        {
            list = PLAYER.DungeonMapInfo[PageIndex].NormalList;
            dict = PLAYER.TotalNormalDungeonInfo;
        }
        else if (mMode == Panel_DungeonMap.Mode.Elite)
        {
            list = PLAYER.DungeonMapInfo[PageIndex].EliteList;
            dict = PLAYER.TotalEliteDungeonInfo;
        }

        int itemID = -1;

        Panel_DungeonEntry panel = UI.GetPanel<Panel_DungeonEntry>();

        // Searches the page's dungeon IDs for the one whose IndexInMap equals the clicked stage
        // number. If none matches, itemID stays -1 and the click does nothing more.
        for (int i = 0; i < list.Count; i++)
        {
            if (dict[list[i]].IndexInMap == index)
            {
                itemID = list[i];
                break;
            }
        }

        if (itemID != -1 && dict[itemID].LevelReq > PLAYER.CurrentActorInfo.level)
        {
            // The warning is drawn 4 depth levels above the map panel so it appears on top of it.
            UI.FloatingBox(TEXT.LABEL("LackLevel"), UI.GetPanel<Panel_DungeonMap>().GetComponent<UIPanel>().depth + 4);

            return;
        }

        if (itemID != -1)
        {
            // The entry panel gets the dungeon ID and is refreshed before it is shown, so it opens
            // with this dungeon's data.
            panel.ID = itemID;
            panel.Invalidate();
            panel.SetVisible(true);

        }
    }

    private void UpdateDungeonStatus()
    {
        string prevName = null;
        int dungeonCnt = 0;
        List<int> list = null;
        Dictionary<int, DungeonInfo> dict = null;
        
        // get dungeon info with specific world page and level area
        if (mMode == Panel_DungeonMap.Mode.Normal)
        {
            prevName = "Normal";
            dungeonCnt = PLAYER.DungeonMapInfo[PageIndex].NormalCnt;
            list = PLAYER.DungeonMapInfo[PageIndex].NormalList;
            dict = PLAYER.TotalNormalDungeonInfo;
        }
        else if (mMode == Panel_DungeonMap.Mode.Elite)
        {
            prevName = "Elite";
            dungeonCnt = PLAYER.DungeonMapInfo[PageIndex].EliteCnt;
            list = PLAYER.DungeonMapInfo[PageIndex].EliteList;
            dict = PLAYER.TotalEliteDungeonInfo;
        }

        // set dungeon
        for (int i = 0; i < dungeonCnt; i++)
        {
            // Only the first NormalCnt or EliteCnt IDs of the page list are drawn. Each stage's
            // sprites are found through its IndexInMap, not its position in the list.
            int dungeonID = list[i];
            DungeonInfo dungeon = dict[dungeonID];

            bool selected = false;

            // The dungeon matching PLAYER.SelectedID is flagged so SetStatus can react to it once.
            if (dungeonID == PLAYER.SelectedID)
            {
                selected = true;
            }

            // set lock or current state
            if (dungeon.DungeonStat == DungeonInfo.Stat.UnLock)
            {
                SetStatus(prevName, dungeon.IndexInMap, DungeonInfo.Stat.UnLock, selected);
            }
            else if (dungeon.DungeonStat == DungeonInfo.Stat.Processing)
            {
                SetStatus(prevName, dungeon.IndexInMap, DungeonInfo.Stat.Processing, selected);
            }
            else
            {
                // Any state other than UnLock or Processing is drawn as locked.
                SetStatus(prevName, dungeon.IndexInMap, DungeonInfo.Stat.Lock, selected);
            }

            // set star
            SetStar(prevName, dungeon.IndexInMap, dungeon.StarNum, dungeon.IsOpen);

        }

    }

    private void SetStatus(string name, int index, DungeonInfo.Stat mode, bool selected = false)
    {
        // All four state sprites are hidden first, and the chosen state then turns its own sprites
        // back on. Keys are built from the prefix, "Stage", the index and a suffix, such as
        // "NormalStage2Lock".
        mSprites[name + "Stage" + index + "Lock"].alpha = 0f;
        mSprites[name + "Stage" + index + "Unlock"].alpha = 0f;
        mSprites[name + "Stage" + index + "Current"].alpha = 0f;
        mSprites[name + "Stage" + index + "BG"].alpha = 0f;


        if (mode == DungeonInfo.Stat.Lock)
        {
            mSprites[name + "Stage" + index + "Lock"].alpha = 1f;
            // The stage button is the Lock sprite's parent. Its collider is disabled for locked
            // stages so they ignore clicks, and re-enabled for the other states.
            mSprites[name + "Stage" + index + "Lock"].transform.parent.GetComponent<BoxCollider>().enabled = false;
        }

        if (mode == DungeonInfo.Stat.UnLock)
        {
            // Drawing an unlocked stage hides the glow if it is showing.
            if (EffProcessing.gameObject.activeSelf) { EffProcessing.gameObject.SetActive(false); }
                

            mSprites[name + "Stage" + index + "Unlock"].alpha = 1f;
            mSprites[name + "Stage" + index + "Lock"].transform.parent.GetComponent<BoxCollider>().enabled = true;
        }

        if (mode == DungeonInfo.Stat.Processing)
        {
            mSprites[name + "Stage" + index + "BG"].alpha = 1f;
            mSprites[name + "Stage" + index + "Current"].alpha = 1f;
            mSprites[name + "Stage" + index + "Lock"].transform.parent.GetComponent<BoxCollider>().enabled = true;

            // The glow is only placed and shown while the dungeon entry panel is hidden.
            if (UI.GetPanel<Panel_DungeonEntry>().IsVisible() == false)
            {
               
                // Effect_UI_2 Dungeon Processing Effect
                if (mMode == Panel_DungeonMap.Mode.Normal)
                {
                    // The effect is re-parented before the stage's local position is copied, so the
                    // position is applied in the same parent space the stage's is read in.
                    EffProcessing.transform.parent = mNormalTrans;
                    EffProcessing.transform.localPosition = mNormalTrans.FindChild("NormalStage" + index).transform.localPosition;
                }
                else if (mMode == Panel_DungeonMap.Mode.Elite)
                {
                    EffProcessing.transform.parent = mEliteTrans;
                    EffProcessing.transform.localPosition = mEliteTrans.FindChild("EliteStage" + index).transform.localPosition;
                }

                
                EffProcessing.gameObject.SetActive(true);

            }
        }

        if (selected)
        {

            Panel_DungeonEntry panel = UI.GetPanel<Panel_DungeonEntry>();

            if (mode == DungeonInfo.Stat.Lock)
            {
                // The message is shown 5 depth levels above the entry panel.
                UI.FloatingBox("dungeon doesn't enable yet", panel.GetComponent<UIPanel>().depth + 5);

            }

            // Reset selected Dungeon to -1 (nothing)
            PLAYER.SelectedID = -1;
        }
    }

    private void SetStar(string name, int index, int starNum, bool isOpen)
    {
        // Three star sprites are always made visible. Star i+1 is filled when i+1 is at most
        // starNum, so starNum 2 gives Star, Star, StarNull, and 0 or less leaves all three empty.
        for (int i = 0; i < 3; i++)
        {
            string str = name + "Stage" + index + "Star" + (i + 1);

            mSprites[str].gameObject.SetActive(true);

            if (i + 1 > starNum)
            {
                mSprites[str].spriteName = "StarNull";

            }
            else
            {
                mSprites[str].spriteName = "Star";


            }

        }

    }
}
