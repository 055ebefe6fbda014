/*
 * Shows the detail view for one pet strengthening item, chosen by the item's Name of "PetLevel",
 * "PetStar" or "PetRefine". Init stores the StrongerItemInfo and must run before the other public
 * methods, because UpdateInfo, UpdateBottomTip and the Go handler all read it. UpdateInfo fills
 * the title and the three pet rows from PLAYER.EquipPetList, and UpdateBottomTip writes the
 * progress tip for the item's Status. The Go button opens the matching upgrade panel for the
 * weakest equipped pet and hides this panel. That upgrade panel brings Panel_Stronger back when it
 * closes.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using Share;

public class Panel_StrongerPet : IPanel
{
    /// <summary>
    /// Label and sprite lookups built in OnAwake and indexed by element name, such as "Title",
    /// "Go", "Close" and "DetailTip".
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Set by Init and null until then, so every method that reads it depends on Init having run.
    /// </summary>
    StrongerItemInfo mInfo;

    /// <summary>
    /// Grid whose first three children carry the ListItem_StrongerPet rows, one per equipped pet
    /// slot.
    /// </summary>
    Transform mGrid;

    public Panel_StrongerPet()
    {

    }

    protected override void OnAwake()
    {
        // Registers with UI so other code can reach this panel through UI.GetPanel.
        UI.AddPanel<Panel_StrongerPet>(this);
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        mGrid = transform.FindChild("Grid");
        UIEventListener.Get(mSprites["Close"].gameObject).onClick = OnCloseClick;
        UIEventListener.Get(mSprites["Go"].gameObject).onClick = OnGoBtnClick;
    }

    public void Init(StrongerItemInfo info)
    {
        mInfo = info;
        UpdateInfo();
        UpdateBottomTip();
    }

    public void UpdateBottomTip()
    {
        string str = string.Empty;
        // Picks the target and the tip key from Status: NonePass uses Min with MinTip, MinPass
        // uses Perfect with PerfectTip, and PerfectPass shows only AllPassTip. Any other Status
        // leaves the label unchanged.
        if (mInfo.Status == StrongerItemInfo.State.NonePass)
        {
            if (mInfo.Name == "PetStar")
            {
                int star;
                int num3 = 0;
                // Star values go through GetPetStarStr, which returns display text and puts a star
                // tier in star. The text is wrapped in NQualityColor(star + 1) and COLOR.NEnd. The
                // signature requires num3, and its value is not used.
                string lbl = COLOR_CARD.GetPetStarStr(mInfo.Min, out star, out num3, false);
                str = COLOR_CARD.NQualityColor(star + 1) + lbl + COLOR.NEnd;

                lbl = COLOR_CARD.GetPetStarStr(mInfo.CurMin, out star, out num3, false);
                string str2 = COLOR_CARD.NQualityColor(star + 1) + lbl + COLOR.NEnd;

                // The tip key gets two arguments: the colored target first, then the colored
                // current value CurMin.
                mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.MinTip), str, str2);
            }
            else if(mInfo.Name == "PetRefine")
            {
                // Refine tips show the raw numbers for the target and for CurMin.
                mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.MinTip), mInfo.Min, mInfo.CurMin);
            }
            else
            {
                // Any other name, including "PetLevel", passes only the target value.
                str = mInfo.Min.ToString();
                mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.MinTip), str);
            }
        }
        else if (mInfo.Status == StrongerItemInfo.State.MinPass)
        {
            if (mInfo.Name == "PetStar")
            {
                int star;
                int num3 = 0;
                string lbl = COLOR_CARD.GetPetStarStr(mInfo.Perfect, out star, out num3, false);
                str = COLOR_CARD.NQualityColor(star + 1) + lbl + COLOR.NEnd;
                lbl = COLOR_CARD.GetPetStarStr(mInfo.CurMin, out star, out num3, false);
                string str2 = COLOR_CARD.NQualityColor(star + 1) + lbl + COLOR.NEnd;

                mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.PerfectTip), str, str2);
            }
            else if (mInfo.Name == "PetRefine")
            {
                mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.PerfectTip), mInfo.Perfect, mInfo.CurMin);
            }
            else
            {
                str = mInfo.Perfect.ToString();
                mLabels["DetailTip"].text = string.Format(TEXT.LABEL(mInfo.PerfectTip), str);
            }
        }
        else if (mInfo.Status == StrongerItemInfo.State.PerfectPass)
        {
            mLabels["DetailTip"].text = TEXT.LABEL(mInfo.AllPassTip);
        }
    }

    // ! 初始化信息
    public void UpdateInfo()
    {
        // A name outside the three known ones leaves the Title and Go text as they were.
        if(mInfo.Name == "PetLevel")
        {
            mLabels["Title"].text = TEXT.LABEL("PetLevelDetail");
            mLabels["Go"].text = TEXT.LABEL("GoToPetLevel");
        }
        else if(mInfo.Name == "PetStar")
        {
            mLabels["Title"].text = TEXT.LABEL("PetStarDetail");
            mLabels["Go"].text = TEXT.LABEL("GoToPetStar");
        }
        else if(mInfo.Name == "PetRefine")
        {
            mLabels["Title"].text = TEXT.LABEL("PetRefineDetail");
            mLabels["Go"].text = TEXT.LABEL("GoToPetRefine");
        }

        //!准备戰鬥中评分最低的宠物
        ListItem_StrongerPet min = null;
        // Starts at int.MaxValue so the first equipped pet always becomes the lowest. The strict
        // comparison keeps the earlier slot on a tie.
        int minScore = int.MaxValue;
        // Always walks exactly three grid rows, so the grid needs at least three children. Slots
        // beyond the equipped count get a null pet.
        for (int i = 0; i < 3; i++)
        {
            ListItem_StrongerPet item = mGrid.GetChild(i).GetComponent<ListItem_StrongerPet>();
            PetInfoNew info = null;
            if(PLAYER.EquipPetList.Count > i)
            {
                info = PLAYER.EquipPetList[i];
                if(minScore > info.Score)
                {
                    minScore = info.Score;
                    min = item;
                }
            }

            // Every row is initialized with its slot index, whether or not it holds a pet.
            item.Init(info, mInfo, i);
        }

        // The arrow appears only for refine items not yet at PerfectPass, and only on the
        // lowest-Score row. With no pet equipped, min stays null and no arrow is set.
        if(mInfo.Name == "PetRefine" && min != null && mInfo.Status != StrongerItemInfo.State.PerfectPass)
        {
            min.SetArrow(true);
        }
    }

    private void OnCloseClick(GameObject obj)
    {
        SetVisible(false);
        UI.GetPanel<Panel_Stronger>().SetVisible(true);
    }

    private void OnGoBtnClick(GameObject obj)
    {
        // With nothing equipped, only a floating message is shown and the panel stays open.
        if(PLAYER.EquipPetList.Count == 0)
        {
            UI.FloatingBox(TEXT.MESSAGE("MountFirst"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        PetInfoNew info = null;
        if(mInfo.Name == "PetLevel")
        {
            // Each branch selects the equipped pet with the smallest value of its stat (Level,
            // Stars or Quality) and keeps the first pet on ties. For example, levels 12, 8 and 8
            // pick the second pet.
            int level = int.MaxValue;
            for (int i = 0; i < PLAYER.EquipPetList.Count; i++)
            {
                PetInfoNew pet = PLAYER.EquipPetList[i];
                if (pet.Level < level)
                {
                    info = pet;
                    level = pet.Level;
                }
            }

            if (info != null)
            {
                Panel_PetLevel panel = UI.GetPanel<Panel_PetLevel>();
                panel.Init(info);
                panel.Invalidate();
                panel.SetVisible(true);
                // Closing the upgrade panel calls show, which brings Panel_Stronger back.
                panel.OnCloseEvent = show;
            }
        }
        else if(mInfo.Name == "PetStar")
        {
            int stars = int.MaxValue;
            for (int i = 0; i < PLAYER.EquipPetList.Count; i++)
            {
                PetInfoNew pet = PLAYER.EquipPetList[i];
                if (pet.Stars < stars)
                {
                    info = pet;
                    stars = pet.Stars;
                }
            }

            if (info != null)
            {
                Panel_PetDetail panel = UI.GetPanel<Panel_PetDetail>();            
                panel.Init(info, 2);
                panel.SetVisible(true);
                panel.OnCloseEvent = show;
            }
        }
        else if (mInfo.Name == "PetRefine")
        {
            int qualitys = int.MaxValue;
            for (int i = 0; i < PLAYER.EquipPetList.Count; i++)
            {
                PetInfoNew pet = PLAYER.EquipPetList[i];
                if (pet.Quality < qualitys)
                {
                    info = pet;
                    qualitys = pet.Quality;
                }
            }

            if (info != null)
            {
                Panel_PetQuality panel = UI.GetPanel<Panel_PetQuality>();
                panel.Init(info);
                panel.SetVisible(true);
                panel.OnCloseEvent = show;
            }
        }
        // Runs for any name once the list is non-empty, even a name that matches no branch, so
        // this panel is hidden in all those cases.
        SetVisible(false);
    }

    /// <summary>
    /// Close callback handed to whichever upgrade or detail panel was opened.
    /// </summary>
    private void show()
    {
        UI.GetPanel<Panel_Stronger>().SetVisible(true);
    }
}
