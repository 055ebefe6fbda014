/*
 * Drives one battle-mode entry tile whose behaviour is chosen by the Mode field. Awake caches the
 * labels, sprites, texture and Enable/Disable children, then InitCB binds an unlock check and a
 * click action for that mode and loads the mode's background texture. OnInvalidate runs the unlock
 * check, which also writes the title and, when locked, the required-level text. It then shows
 * either the disabled overlay or the enter sprite with a click handler. A click plays a sound,
 * fires the static guide callback, hides Panel_Battle and runs the bound action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ListItem_DungeonEntry : MonoBehaviour
{
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    /// <summary>
    /// Static, so one Done callback is shared by all entry tiles; OnClickImg calls it before the
    /// mode's click action.
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    public enum Type
    {
        Single,
        Benefit,
        WonderLand,
        Team,
    }

    private Transform mEnable;
    private Transform mDisable;

    /// <summary>
    /// Read only once, by InitCB during Awake, so it must already hold its value when Awake runs;
    /// changing it later does not rebind the callbacks or the texture.
    /// </summary>
    public Type Mode;

    /// <summary>
    /// The bound implementations also write the Title label, and the Unlock label when locked, as a
    /// side effect of the check.
    /// </summary>
    private delegate bool CheckUnlockCB();

    private CheckUnlockCB mUnlock;

    private delegate void ClickEventCB();

    private ClickEventCB mClickEvent;

    private UITexture myTexture;

    private void Awake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        myTexture = gameObject.GetComponentInChildren<UITexture>();
        mEnable = transform.FindChild("Enable");
        mDisable = transform.FindChild("Disable");

        InitCB();
    }

    public void OnInvalidate()
    {
        // The unlock check runs first because it fills the Title and Unlock labels that are shown
        // in both states.
        if (!mUnlock())
        {
            mDisable.gameObject.SetActive(true);
            mSprites["Enter"].enabled = false;
            // Removing the click handler keeps a locked tile from opening its mode.
            UIEventListener.Get(myTexture.gameObject).onClick = null;
        }
        else
        {
            if (Mode == Type.Single)
            {
                // Only Single mode drives the red-dot sprite; other modes leave it as it was.
                mSprites["RedDot"].enabled = PLAYER.SingleDunRedDot;
            }
            mDisable.gameObject.SetActive(false);
            mSprites["Enter"].enabled = true;
            UIEventListener.Get(myTexture.gameObject).onClick = OnClickImg;
        }
    }

    private void OnClickImg(GameObject go)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick1);
        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done();
        }

        // Panel_Battle is hidden before the mode-specific action, which then opens its own panel.
        UI.SetVisiblePanel<Panel_Battle>(false);

        mClickEvent();
    }

    private void InitCB()
    {
        string tex = null;
        // Each case pairs an unlock check with a click action and a texture name; a Mode outside
        // these cases leaves tex null, so no texture is loaded.
        switch (Mode)
        {
            case Type.Single:
                mUnlock = new CheckUnlockCB(CheckSingleUnlock);
                mClickEvent = new ClickEventCB(SingleClick);

                tex = "ZDFB";
                break;
            case Type.Benefit:
                mUnlock = new CheckUnlockCB(CheckBenefitUnlock);
                mClickEvent = new ClickEventCB(BenefitClick);

                tex = "GMHJ";
                break;
            case Type.WonderLand:
                mUnlock = new CheckUnlockCB(CheckWonderlandUnlock);
                mClickEvent = new ClickEventCB(WonderLandClick);

                tex = "GMHJ1";
                break;
            case Type.Team:
                mUnlock = new CheckUnlockCB(CheckTeamUnlock);
                mClickEvent = new ClickEventCB(TeamClick);

                tex = "ZDFB1";
                break;
        }

        if (tex != null)
        {
            // The texture is loaded from the UI/Texture/BattleEntry folder, with the case's name
            // appended to the path.
            Texture2D t = Singleton<ResManager>.inst.ResLoad("UI/Texture/BattleEntry/" + tex, typeof(Texture2D)) as Texture2D;
            myTexture.mainTexture = t;
        }
    }

    private bool CheckSingleUnlock()
    {
        mLabels["Title"].text = TEXT.LABEL("DungeonSingle");

        // The same id goes to both Verify and GetLimitLevel, so the lock message shows the level
        // this check requires; BattleUnlock is a format string whose {0} receives that level.
        bool Unlock = Util.Verification.Verify(59, PLAYER.CurrentActor);
        if (!Unlock)
        {
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), Util.Verification.GetLimitLevel(59));
        }

        return Unlock;
    }

    private bool CheckBenefitUnlock()
    {
        mLabels["Title"].text = TEXT.LABEL("DungeonBenefit");

        bool Unlock = Util.Verification.Verify(60, PLAYER.CurrentActor);
        if (!Unlock)
        {
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), Util.Verification.GetLimitLevel(60));
        }

        return Unlock;
    }

    private bool CheckWonderlandUnlock()
    {
        mLabels["Title"].text = TEXT.LABEL("WonderLand");

        bool Unlock = Util.Verification.Verify(13, PLAYER.CurrentActor);
        if (!Unlock)
        {
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), Util.Verification.GetLimitLevel(13));
        }

        return Unlock;
    }

    private bool CheckArenaUnlock()
    {
        mLabels["Title"].text = TEXT.LABEL("Arena");

        bool Unlock = Util.Verification.Verify(12, PLAYER.CurrentActor);
        if (!Unlock)
        {
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), Util.Verification.GetLimitLevel(12));
        }

        return Unlock;
    }

    private bool CheckTeamUnlock()
    {
        mLabels["Title"].text = TEXT.LABEL("DungeonTeam");

        bool Unlock = Util.Verification.Verify(61, PLAYER.CurrentActor);
        if (!Unlock)
        {
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), Util.Verification.GetLimitLevel(61));
        }

        return Unlock;
    }

    private bool CheckActivityUnlock()
    {
        mLabels["Title"].text = TEXT.LABEL("DungeonActivity");

        bool Unlock = Util.Verification.Verify(62, PLAYER.CurrentActor);
        if (!Unlock)
        {
            mLabels["Unlock"].text = string.Format(TEXT.LABEL("BattleUnlock"), Util.Verification.GetLimitLevel(62));
        }

        return Unlock;
    }

    private void SingleClick()
    {
        Panel_DungeonStage panel = UI.GetPanel<Panel_DungeonStage>();
        panel.SetVisible(true);
    }
    private void BenefitClick()
    {
        Panel_BenefitDungeon panel = UI.GetPanel<Panel_BenefitDungeon>();
        panel.Init();
        panel.SetVisible(true);
    }
    private void WonderLandClick()
    {
        // Auto-hunt is turned off unconditionally; if Panel_PlayerInfoSimple still reports
        // auto-hunt, it is disabled again and ResetAuto(false) is called before the map opens.
        PLAYER.DisableAutoHuntMode();
        if (UI.GetPanel<Panel_PlayerInfoSimple>().IsAutoHunt())
        {
            PLAYER.DisableAutoHuntMode();
            PLAYER.ResetAuto(false);
        }

        Panel_WonderLandMap panel = UI.GetPanel<Panel_WonderLandMap>();
        panel.SetVisible(true);
        panel.Invalidate();

        // The resources panel is hidden only after the map panel is visible and refreshed.
        UI.GetPanel<Panel_Resources>().SetVisible(false);
    }
    private void ArenaClick()
    {
        PLAYER.CheckEnableJJC();
    }
    private void TeamClick()
    {
        Panel_TeamDungeon panel = UI.GetPanel<Panel_TeamDungeon>();
        panel.Init();
        panel.SetVisible(true);
    }
    private void ActivityClick()
    {
    }
}
