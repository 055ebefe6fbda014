/*
 * Renders one row of an activity quest list and handles its clicks. Awake fills the label and
 * sprite lookups and wires the "Func" and "Bg" click handlers, so it must run before Init. Init
 * copies the name, value and progress of an IActivityQuest into the labels, then styles the "Func"
 * button and the "Checkmark" sprite from the quest's MyState and ActiveType. Update keeps
 * restyling active rows of ActiveType 1 every frame. A "Func" click opens a panel or enters a
 * dungeon depending on ActiveType. A "Bg" click on a locked quest explains which condition is
 * unmet.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using DataProperty;

public class ListItem_Activity : MonoBehaviour
{
    /// <summary>
    /// Filled in Awake by UI.GetUIElement and keyed by widget name. Every key used below, such as
    /// "Func" or "Checkmark", must exist on the prefab, or the dictionary indexer throws
    /// KeyNotFoundException.
    /// </summary>
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Set only by Init. The click handlers and Update all dereference it, so they assume Init has
    /// already run.
    /// </summary>
    IActivityQuest myInfo;
    DateTime[] dt;
    Ask<Message.Server.Game.Protocol.ZC.PKS_ZC_EXCHANGERESULTLIST> ask;

    /// <summary>
    /// Value is shown with a leading "+" and Count as "Count/CountMax", for example 2 of 5 becomes
    /// "2/5".
    /// </summary>
    public void Init(IActivityQuest info)
    {
        myInfo = info;
        mLabels["Name"].text = info.Name;
        mLabels["Value"].text = "+" + info.Value;
        mLabels["Count"].text = info.Count + "/" + info.CountMax;

        if (myInfo.MyState == ActivityState.Active)
        {
            // Active quests of ActiveType 1 are not styled here. Update sets their button every
            // frame.
            if (myInfo.ActiveType == 0 || myInfo.ActiveType == 5)
            {
                mLabels["Func"].text = TEXT.LABEL("PetWay2Go");
                mLabels["Func"].effectColor = COLOR.EffColor_Orange;
                mSprites["Func"].spriteName = "Btn_Orange";
            }
            else if (myInfo.ActiveType != 1)
            {
                mLabels["Func"].text = TEXT.LABEL("ActivityGetReward");
                mLabels["Func"].effectColor = COLOR.EffColor_Red;
                mSprites["Checkmark"].alpha = 1f;
                mSprites["Func"].spriteName = "btn_red1";
            }
        }
        else
        {
            // Finished quests, except ActiveType 3 and 4, show a fixed 44x42 "ok" icon and get
            // their labels dimmed. Locked quests in the None state show a 31x40 "lock" icon
            // instead.
            if ((myInfo.MyState == ActivityState.Finish) && (myInfo.ActiveType != 3) && (myInfo.ActiveType != 4))
            {
                mSprites["Func"].spriteName = "ok";
                UISpriteData sp = mSprites["Func"].atlas.GetSprite(mSprites["Func"].spriteName);
                mSprites["Func"].SetDimensions(44, 42);
                SetWidgetColor();
            }
            else if (myInfo.MyState == ActivityState.None)
            {
                mSprites["Func"].spriteName = "lock";
                UISpriteData sp = mSprites["Func"].atlas.GetSprite(mSprites["Func"].spriteName);
                mSprites["Func"].SetDimensions(31, 40);
            }

            // Rows that are not active hide the button text and turn off its collider, so the
            // button can't be clicked. ActiveType 3 and 4 turn both back on below.
            mLabels["Func"].enabled = false;
            mSprites["Func"].collider.enabled = false;

            // For ActiveType 3 and 4, the button stays clickable with its reward text. In the
            // Finish state it becomes an orange "ActivityCheck" button.
            if (myInfo.ActiveType == 3 || myInfo.ActiveType == 4)
            {
                mLabels["Func"].text = TEXT.LABEL("ActivityGetReward");
                mSprites["Checkmark"].alpha = 1f;
                mLabels["Func"].enabled = true;
                mSprites["Func"].collider.enabled = true;

                if (myInfo.MyState == ActivityState.Active)
                {
                    mSprites["Func"].spriteName = "btn_red1";
                    mLabels["Func"].effectColor = COLOR.EffColor_Red;
                    mLabels["Func"].text = TEXT.LABEL("ActivityGetReward");
                }
                else if (myInfo.MyState == ActivityState.Finish)
                {
                    mSprites["Func"].spriteName = "Btn_Orange";
                    mLabels["Func"].effectColor = COLOR.EffColor_Orange;
                    mLabels["Func"].text = TEXT.LABEL("ActivityCheck");
                }
            }
        }
    }

    #region 功能

    void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(this.transform);
        mSprites = UI.GetUIElement<UISprite>(this.transform);

        UIEventListener.Get(mSprites["Func"].gameObject).onClick = OnFuncClick;
        UIEventListener.Get(mSprites["Bg"].gameObject).onClick = OnBgClick;
    }

    /// <summary>
    /// Reacts only to locked quests. It reports the first unmet condition: first the player level,
    /// then the main quest, and otherwise a generic "Function_Closed" message. Example: at level 20
    /// with OpenLevel 25, it shows Condition1 formatted with 25. The floating box sits one depth
    /// above the enclosing UIPanel.
    /// </summary>
    private void OnBgClick(GameObject go)
    {
        if (myInfo.MyState == ActivityState.None)
        {
            UIPanel parentPanel = this.gameObject.FindInParents<UIPanel>();
            string floatMessgae = string.Empty;

            if (PLAYER.CurrentActorInfo.level < myInfo.OpenLevel)
            {
                floatMessgae = string.Format(TEXT.MESSAGE("Condition1"), myInfo.OpenLevel);
            }
            else if (QuestManager.curMainQuest.ID <= myInfo.OpenTaskId)
            {
                string taskName = DataListManager.inst.GetData("Quest", myInfo.OpenTaskId).GetString("caption_title");
                floatMessgae = string.Format(TEXT.MESSAGE("Condition2"), taskName);
            }
            else
            {
                floatMessgae = string.Format(TEXT.MESSAGE("Function_Closed"));
            }

            UI.FloatingBox(floatMessgae, depth: parentPanel.depth + 1);
        }
    }

    /// <summary>
    /// ActiveType 0 opens the panel PanelID and hides the activity panel. ActiveType 1 and 2 open
    /// the reward panel two depth levels above Panel_Activity. Every other type except 5 opens the
    /// welfare panel on its "Permanent" target.
    /// </summary>
    private void OnFuncClick(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        Panel_Activity mainPanel = this.gameObject.FindInParents<Panel_Activity>();
        IPanel targetPanel = null;

        if (myInfo.ActiveType == 0)
        {
            targetPanel = PLAYER.OpenPanel(myInfo.PanelID);
            UI.SetVisiblePanel<Panel_Activity>(false);
        }
        else if(myInfo.ActiveType == 1 || myInfo.ActiveType == 2)
        {
            Panel_ActivityReward curPanel = UI.GetPanel<Panel_ActivityReward>();
            curPanel.Init(myInfo);
            curPanel.SetVisible(true);
            mainPanel = this.gameObject.FindInParents<Panel_Activity>();
            curPanel.SetDepth(mainPanel.Depth + 2);
        }
        else if (myInfo.ActiveType != 5)
        {
            Panel_WelfareActivity curPanel = UI.GetPanel<Panel_WelfareActivity>();
            curPanel.TargetName = "Permanent";
            curPanel.SetVisible(true);
        }

        // Only the ActiveType 0 branch sets targetPanel. Closing that panel re-shows the activity
        // list through ShowActivity, unless the opened panel is the quest detail panel, in which
        // case the method returns without hooking it.
        if (targetPanel)
        {
            if (targetPanel == UI.GetPanel<Panel_QuestDetail>())
                return;

            targetPanel.OnCloseEvent = UI.GetPanel<Panel_Activity>().ShowActivity;
        }

        // ActiveType 5 needs the Function123 condition. It requests entry to the first DungeonInfo
        // of PLAYER.TotalDungeonInfo[19], in dictionary enumeration order. pveExpList[0] throws if
        // that collection is empty.
        if (myInfo.ActiveType == 5)
        {
            bool canOpen = Util.Verification.Verify(Share.GlobalCondition.Enums.Function123, PLAYER.CurrentActor);

            if(canOpen)
            {
                List<DungeonInfo> pveExpList = PLAYER.TotalDungeonInfo[19].Values.ToList();
                NET.GAME_REQ.Request_EnterDungeon(pveExpList[0].ID, PLAYER.CurrentActor.Info.uid, Message.Server.Game.Protocol.CZ.PKS_CZ_ENTER_DUNGEON.DungeonIdType.Dungeon);
                UI.SetVisiblePanel<Panel_Activity>(false);
            }
            else
            {
                UI.FloatingBox(TEXT.MESSAGE("Function_Closed"));
            }
            
        }
    }

    #endregion

    #region 箱子列表相关

    /// <summary>
    /// Only a yes answer does anything. If ask.args[0] is zero or less, the "not enough time" box
    /// is shown. Otherwise, if ask.CanBeTrue, a purchase-success box is shown and ask.callback
    /// runs. In every other case the player is prompted to buy diamonds.
    /// </summary>
    private void MessageBoxCallback(bool isYes)
    {
        if (isYes)
        {
            if ((int)ask.args[0] <= 0)
            {
                UI.MessageBox_YesNo(TEXT.LABEL("WonderLandTimeNotEnough"), "MESSAGE_YES", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            }
            else if(ask.CanBeTrue)
            {
                UI.TradeCompleteBox(TRADE_TYPE.BuySuccess, 100, COLOR.LightGreenColor, "img_01", SOUND_PATH.BuySuccess);
                ask.callback(isYes, null);
            }
            else
            {
                UI.MessageBox_YesNo(TEXT.LABEL("BuyDiamond"), "MESSAGE_PAY", "MESSAGE_NO", UI.PayBoxCallBack, SOUND_PATH.BuyFaild);
            }
        }
    }

    #endregion

    /// <summary>
    /// Only active rows of ActiveType 1 are touched. CanGetPhysical switches the button each frame
    /// between the red reward look with a visible checkmark and the orange check look.
    /// </summary>
    void Update()
    {
        if(myInfo.ActiveType == 1)
        {
            if (myInfo.MyState == ActivityState.Active)
            {
                dt = myInfo.GetCurTimeAry();
                if (myInfo.CanGetPhysical)
                {
                    mLabels["Func"].text = TEXT.LABEL("ActivityGetReward");
                    mLabels["Func"].effectColor = COLOR.EffColor_Red;
                    mSprites["Checkmark"].alpha = 1f;
                    mSprites["Func"].spriteName = "btn_red1";
                }
                else
                {
                    mLabels["Func"].text = TEXT.LABEL("ActivityCheck");
                    mLabels["Func"].effectColor = COLOR.EffColor_Orange;
                    // An alpha of 1/255 makes the checkmark effectively invisible while leaving it
                    // nonzero.
                    mSprites["Checkmark"].alpha = 1f / 255f;
                    mSprites["Func"].spriteName = "Btn_Orange";
                }
            }
        }
        
    }

    /// <summary>
    /// Multiplying a Color by 0.5 also halves its alpha, so alpha is reset to 1 afterwards.
    /// Example: white (1,1,1,1) becomes (0.5,0.5,0.5,0.5) and then (0.5,0.5,0.5,1). The "Func"
    /// label keeps its color.
    /// </summary>
    private void SetWidgetColor()
    {
        foreach (var item in mLabels)
        {
            if (item.Key != "Func")
            {
                item.Value.color *= 0.5f;
                item.Value.alpha = 1f;
            }
        }
    }
}
