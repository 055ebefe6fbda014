/*
 * Two list-item components for the benefit dungeon screens. The entry type binds an unlock check,
 * a click action and a texture from its Mode in Awake. OnInvalidate runs that check, which also
 * writes the lock and remaining-count labels, then gates the click. A click closes the benefit
 * panel and opens the dungeon list with type 6, 7 or 8. The item type shows one dungeon, gates on
 * CanEnter, and on click checks the remaining count for its type before opening the entry panel or
 * offering more attempts.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using DataProperty;

public class ListItem_BenefitDungeonEntry : MonoBehaviour
{
    public enum Type
    {
        Gold = 0,
        Exp,
        Treasure
    }

    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    Transform mEnable;
    Transform mDisable;
    UITexture myTexture;

    /// <summary>
    /// Read only in Awake through InitCB, so it must be set before Awake runs. Changing it later
    /// does not rebind the check, action or texture.
    /// </summary>
    public ListItem_BenefitDungeonEntry.Type Mode;

    delegate bool CheckUnlockCB();
    delegate void ClickEventCB();

    CheckUnlockCB mUnlock;
    ClickEventCB mClickEvent;

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        myTexture = transform.GetComponentInChildren<UITexture>();
        mEnable = transform.FindChild("Enable");
        mDisable = transform.FindChild("Disable");

        InitCB();

    }

    /// <summary>
    /// Needs a Mode that InitCB handled. Otherwise mUnlock is null and the call fails.
    /// </summary>
    public void OnInvalidate()
    {
        // The check both returns the lock state and updates the Unlock, Rest and Enter widgets as
        // it runs.
        if (mUnlock() == false)
        {
            mDisable.gameObject.SetActive(true);
            UIEventListener.Get(myTexture.gameObject).onClick = null;
        }
        else
        {
            mDisable.gameObject.SetActive(false);
            UIEventListener.Get(myTexture.gameObject).onClick = OnClickImg;
        }
    }

    /// <summary>
    /// The click sound plays and the benefit panel hides before the bound action opens the next
    /// panel.
    /// </summary>
    void OnClickImg(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);//点击 关闭
        UI.SetVisiblePanel<Panel_BenefitDungeon>(false);
        mClickEvent();
    }

    void InitCB()
    {
        string path = null;

        // An unhandled Mode leaves both delegates null and the texture unchanged.
        switch (Mode)
        {
            case Type.Gold:
                {
                    mUnlock = CheckGoldUnlock;
                    mClickEvent = GoldClick;
                    path = "FLJB";
                } break;
            case Type.Exp:
                {
                    mUnlock = CheckExpUnlock;
                    mClickEvent = ExpClick;
                    path = "FLJY";
                } break;
            case Type.Treasure:
                {
                    mUnlock = CheckTreasureUnlock;
                    mClickEvent = TreasureClick;
                    path = "FLBZ";
                } break;
            default:
                break;
        }

        if (null != path)
        {
            // For example, Gold loads "UI/Texture/BattleEntry/FLJB".
            Texture2D m_BGTexture = Singleton<ResManager>.inst.ResLoad("UI/Texture/BattleEntry/" + path, typeof(Texture2D)) as Texture2D;
            myTexture.mainTexture = m_BGTexture;
        }
    }

    bool CheckGoldUnlock()
    {

        // The refresh timer is updated before the count is read, so the remaining-entries text
        // uses the current count.
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_BENIFIT_GOLD);

        bool check = Util.Verification.Verify(ConditionType.COIN_DUNGEON, PLAYER.CurrentActor);

        if (check == false)
        {
            // When locked, the label shows the required level and the Enter sprite is hidden. When
            // unlocked, the label shows the remaining count.
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), Util.Verification.GetLimitLevel(ConditionType.COIN_DUNGEON));
            mLabels["Rest"].text = TEXT.LABEL("Get_GuanBi");

            mSprites["Enter"].enabled = false;

        }
        else
        {
            mLabels["Rest"].text =
                    string.Format(TEXT.LABEL("RestEnterTime"), PLAYER.Currrencise[CurrenciesType.CoinDungeonCount]);

            mLabels["Unlock"].text = string.Empty;
            mSprites["Enter"].enabled = true;
        }


        return check;
    }

    /// <summary>
    /// Same steps as the gold check, using the exp condition, refresh type and count.
    /// </summary>
    bool CheckExpUnlock()
    {

        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_BENIFIT_EXP);

        bool check = Util.Verification.Verify(ConditionType.EXP_DUNGEON, PLAYER.CurrentActor);

        if (check == false)
        {
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), Util.Verification.GetLimitLevel(ConditionType.EXP_DUNGEON));
            mLabels["Rest"].text = TEXT.LABEL("Get_GuanBi");

            mSprites["Enter"].enabled = false;

        }
        else
        {
            mLabels["Rest"].text =
                  string.Format(TEXT.LABEL("RestEnterTime"), PLAYER.Currrencise[CurrenciesType.ExpDungeonCount]);

            mLabels["Unlock"].text = string.Empty;
            mSprites["Enter"].enabled = true;
        }


        return check;
    }

    /// <summary>
    /// Same steps as the gold check, using the treasure condition, refresh type and count.
    /// </summary>
    bool CheckTreasureUnlock()
    {

        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_BENIFIT_TREASURE);

        bool check = Util.Verification.Verify(ConditionType.TREASURE_DUNGEON, PLAYER.CurrentActor);

        if (check == false)
        {
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), Util.Verification.GetLimitLevel(ConditionType.TREASURE_DUNGEON));
            mLabels["Rest"].text = TEXT.LABEL("Get_GuanBi");

            mSprites["Enter"].enabled = false;

        }
        else
        {
            mLabels["Rest"].text = 
                string.Format(TEXT.LABEL("RestEnterTime"), PLAYER.Currrencise[CurrenciesType.TreasureDungeonCount]);

            mLabels["Unlock"].text = string.Empty;
            mSprites["Enter"].enabled = true;
        }

        return check;
    }

    /// <summary>
    /// The value 6 matches the DungeonType that CheckRestTime maps to the coin dungeon count. Exp
    /// uses 7 and treasure uses 8.
    /// </summary>
    private void GoldClick()
    {
        Panel_BenefitDungeonItem panel = UI.GetPanel<Panel_BenefitDungeonItem>();
        panel.SetVisible(true);
        panel.Init(6);
    }

    private void ExpClick()
    {
        Panel_BenefitDungeonItem panel = UI.GetPanel<Panel_BenefitDungeonItem>();
        panel.SetVisible(true);
        panel.Init(7);
    }

    private void TreasureClick()
    {
        Panel_BenefitDungeonItem panel = UI.GetPanel<Panel_BenefitDungeonItem>();
        panel.SetVisible(true);
        panel.Init(8);
    }

}

/// <summary>
/// One dungeon in the benefit dungeon list. OnInvalidate must be called with its data before any
/// click.
/// </summary>
public class ListItem_BenefitDungeonItem : MonoBehaviour
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    Transform mEnable;
    Transform mDisable;
    Transform mRest;
    Transform mOutput;

    DungeonInfo mInfo;
    UITexture myTexture;
    public int Index;

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        myTexture = transform.GetComponentInChildren<UITexture>();
        mEnable = transform.FindChild("Enable");
        mDisable = transform.FindChild("Disable");
    }

    /// <summary>
    /// Reloads the dungeon texture from the info's path and re-gates the lock state on every call.
    /// </summary>
    public void OnInvalidate(DungeonInfo info, int index)
    {
        mInfo = info;
        Index = index;
        Texture2D m_BGTexture = Singleton<ResManager>.inst.ResLoad(mInfo.Altas, typeof(Texture2D)) as Texture2D;
        myTexture.mainTexture = m_BGTexture;

        if (CheckUnlock() == false)
        {
            mDisable.gameObject.SetActive(true);
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), mInfo.LevelReq);
            mLabels["Name"].text = mInfo.Name;
            mSprites["Enter"].enabled = false;
            // Removing the handler makes a locked dungeon's image unclickable.
            UIEventListener.Get(myTexture.gameObject).onClick = null;
        }
        else
        {
            mDisable.gameObject.SetActive(false);
            mLabels["Name"].text = mInfo.Name;
            mSprites["Enter"].enabled = true;
            UIEventListener.Get(myTexture.gameObject).onClick = OnClickImg;
        }
    }

    bool CheckUnlock()
    {
        bool check = false;

        check = mInfo.CanEnter;

        return check;
    }

    /// <summary>
    /// With entries left it opens the entry panel for this dungeon ID. Otherwise it asks whether to
    /// add attempts.
    /// </summary>
    void OnClickImg(GameObject go)
    {
        if (CheckRestTime() == true)
        {
            Panel_DungeonEntry panel = UI.GetPanel<Panel_DungeonEntry>();
            panel.ID = mInfo.ID;
            panel.Invalidate();
            panel.SetVisible(true);
        }
        else
        {
            UI.MessageBoxInfo1(TEXT.MESSAGE("DungeonNotEnough"), "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", MessageBoxCallback);
        }
    }

    /// <summary>
    /// A yes answer forwards to the dungeon list panel's add handler with no sender object.
    /// </summary>
    void MessageBoxCallback(bool isYes)
    {
        if (isYes)
        {
            UI.GetPanel<Panel_BenefitDungeonItem>().OnAddClick(null);
        }
    }

    /// <summary>
    /// All three counters are refreshed, whatever this dungeon's type. A count of 0 or below blocks
    /// entry; for example, a coin dungeon at 0 returns false. Types other than 6, 7 and 8 always
    /// pass.
    /// </summary>
    bool CheckRestTime()
    {

        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_BENIFIT_GOLD);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_BENIFIT_EXP);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.REFRESH_BENIFIT_TREASURE);

        bool check = true;

        if (mInfo.DungeonType == 6)
        {
            if (PLAYER.Currrencise[CurrenciesType.CoinDungeonCount] <= 0)
                check = false;
        }
        else if (mInfo.DungeonType == 7)
        {
            if (PLAYER.Currrencise[CurrenciesType.ExpDungeonCount] <= 0)
                check = false;
        }
        else if (mInfo.DungeonType == 8)
        {
            if (PLAYER.Currrencise[CurrenciesType.TreasureDungeonCount] <= 0)
                check = false;
        }

        return check;
    }
}
