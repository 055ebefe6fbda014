/*
 * Shows a monster card's upgrade screen. The current card goes under Card1, the highest next-stage
 * card goes under Card2, and an exp bar sits between them. The upgrade button is enabled only once
 * Exp reaches the card's GrowExp. Init must run before the panel is shown, and it clears card
 * views left from the previous call. UpgradeClick only sends the reinforce request; OnAwake routes
 * MonsterCardControl.ReinforceReflush to OnUpgrade, which plays the effect and after 1.65 s hides
 * this panel, refreshes Panel_MonsterCardMain and opens Panel_LevelAfter.
 */
using System.Collections;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class Panel_MonsterCardUpgrade : IPanel
{
    /// <summary>
    /// Pixel width of the exp bar when full; UpdateExp scales the bar sprite against it and caps
    /// the width at it.
    /// </summary>
    private const int ExpFullWidth = 280;
    private UISprite mBtn;
    private Transform CardPosition;
    private UISprite mExpAdd;
    private UISprite mExpProgress;
    private UILabel mExp;
    /// <summary>
    /// Card views created by InitLeft and InitRight; Clear destroys them so repeated Init calls do
    /// not stack cards under Card1 and Card2.
    /// </summary>
    private List<ListItem_OgreCard> mCacheItem = new List<ListItem_OgreCard>();
    private IMonsterCard_ItemInfo mMonsterCard;
    private UISprite mMask;
    private const string GreenBtn = "btn_green"; 
    private const string GrayBtn = "btn_gray";
    /// <summary>
    /// Exp of the card as it stood when Init ran; handed to Panel_LevelAfter together with the card
    /// once the upgrade completes.
    /// </summary>
    private int mResponseExp;
    protected override void OnAwake()
    {
        mExpAdd = transform.Find("Exp/Sprite_ExpAdd").GetComponent<UISprite>();
        mExp = transform.Find("Exp/Label_Exp").GetComponent<UILabel>();
        mExpProgress = transform.Find("Exp/Sprite_ExpHud").GetComponent<UISprite>();
        mBtn = transform.FindChild("Sprite_UpgradeBtn").GetComponent<UISprite>();
        mMask = transform.FindChild("Sprite_Mask").GetComponent<UISprite>();
        
        UIEventListener.Get(mExpAdd.gameObject).onClick = AddExpClick;
        UIEventListener.Get(mMask.gameObject).onClick = MaskClick;

        // The reinforce response reaches this panel only through this static hook; assigning it
        // again from another instance's OnAwake would replace it.
        MonsterCardControl.ReinforceReflush = OnUpgrade;
    }

    public void Init(IMonsterCard_ItemInfo m)
    {
        // Order matters: old views go first, InitLeft sets mMonsterCard and the shared
        // CurMonsterCard, and UpdateExp then reads mMonsterCard.
        Clear();
        InitLeft(m);
        IMonsterCard_ItemInfo result = MonsterCardControl.GetHighestNextStageCard(m,-1);
        InitRight(result);
        UpdateExp();
    }    

    private void Clear()
    {
        foreach (ListItem_OgreCard item in mCacheItem)
            Destroy(item.gameObject);
        mCacheItem.Clear();
    }

    private void InitLeft(IMonsterCard_ItemInfo m)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        mMonsterCard = m;
        mResponseExp =  mMonsterCard.Exp;
        MonsterCardControl.CurMonsterCard = mMonsterCard;
        ListItem_OgreCard o = UI.CreateListItem<ListItem_OgreCard>(this.transform.Find("Card1"), Vector3.zero);
        o.Init(m, 0);
        o.transform.localScale = Vector3.one;
        mCacheItem.Add(o);
    }

    private void InitRight(IMonsterCard_ItemInfo m)
    {
        ListItem_OgreCard o = UI.CreateListItem<ListItem_OgreCard>(this.transform.Find("Card2"), Vector3.zero);
        o.Init(m, 0);
        o.transform.localScale = Vector3.one;
        mCacheItem.Add(o);
    }

    private void UpdateExp()
    {
        Data next = DataListManager.inst.GetData("MonsterCard", mMonsterCard.NextStageID);

        // GrowExp from the card's data row is the exp needed; for Exp 150 and GrowExp 300 the
        // label reads 150/300 and the bar is 280 * 0.5 = 140 wide.
        int tmp = mMonsterCard.MData.GetInt("GrowExp");
        mExp.text = mMonsterCard.Exp + "/" + tmp;
        float percent = (float)mMonsterCard.Exp / (float)tmp;
        mExpProgress.width = (int)(ExpFullWidth * percent);
        // Exp above GrowExp gives a fraction over 1, e.g. 400/300 would give 373, so the width is
        // held at the full 280.
        if (mExpProgress.width >= ExpFullWidth)
            mExpProgress.width = ExpFullWidth;

        // Upgrade is allowed as soon as Exp equals GrowExp or exceeds it.
        if (mMonsterCard.Exp < tmp)
        {
            EnableUpgradeBtn(false);
        }
        else
        {
            EnableUpgradeBtn(true);
        }
    }

    /// <summary>
    /// The gray state also hides the child sprite with alpha 0 and clears onClick, so the button
    /// does nothing until exp suffices.
    /// </summary>
    private void EnableUpgradeBtn(bool enable)
    {
        if (enable)
        {
            mBtn.spriteName = GreenBtn;
            mBtn.transform.FindChild("Sprite").GetComponent<UISprite>().alpha = 1.0f;
            UIEventListener.Get(mBtn.gameObject).onClick = UpgradeClick;
        }
        else
        {
            mBtn.spriteName = GrayBtn;
            mBtn.transform.FindChild("Sprite").GetComponent<UISprite>().alpha = 0.0f;
            UIEventListener.Get(mBtn.gameObject).onClick = null;
        }
    }
    //暂定，遮罩click时，弹出框消失
    private void MaskClick(GameObject go)
    {
        SetVisible(false);
    }
	
    private void AddExpClick(GameObject go)
    {
        // The material panel starts one depth below this one while this panel slides left over 0.2
        // s; OnGetMatOpen then lifts it one depth above.
        Panel_GetMaterial panel = UI.GetPanel<Panel_GetMaterial>();
        panel.Init(null, CurrenciesType.MonsterExp);
        panel.SetVisible(true);
        panel.SetMaskEnable(false);
        panel.SetDepth(GetComponent<UIPanel>().depth - 1);

        TweenPosition tp = TweenPosition.Begin(gameObject, 0.2f, new Vector3(-158, 0, -350));
        tp.AddOnFinished(OnGetMatOpen);

        panel.OnClose += this.MatPanelOnClose;
        panel.LayoutFadePos(0.2f, new Vector3(303, 0, -400));
    }
    private void MatPanelOnClose()
    {
        Panel_GetMaterial panel = UI.GetPanel<Panel_GetMaterial>();
        // Drops the material panel back below this one and slides this panel back to x 0 at the
        // same z of -350 it left from.
        panel.SetDepth(GetComponent<UIPanel>().depth - 1); 
        TweenPosition tp = TweenPosition.Begin(gameObject, 0.2f, Vector3.forward * -350);
    }

    private void OnGetMatOpen()
    {
        Panel_GetMaterial panel = UI.GetPanel<Panel_GetMaterial>();
        panel.SetDepth(GetComponent<UIPanel>().depth + 1);
    }
	
	private void UpgradeClick(GameObject go)
	{
        // Only sends the request; the visible upgrade happens in OnUpgrade when the response comes
        // back through ReinforceReflush.
        NET.GAME_REQ.Request_MonsterCardReInforce(mMonsterCard.Uid);
	}

    private void OnUpgrade()
    {
        playEffAnim();
        // 1.65 s leaves room for the effect and for the sound queued at 1.45 s before the panels
        // switch.
        StartCoroutine(CardMain_Init_Delay(1.65f));
    }

    private IEnumerator CardMain_Init_Delay(float delaytime)
    {
        yield return new WaitForSeconds(delaytime);
        SetVisible(false);
        // The main panel is rebuilt with 6, and the result panel receives the card and the exp
        // recorded at Init.
        UI.GetPanel<Panel_MonsterCardMain>().Init(6);
        UI.SetVisiblePanel<Panel_LevelAfter>(true).Init(mMonsterCard, mResponseExp);
    }

    private void playEffAnim()
    {
        SOUND.PlaySound("Sound/system/sys_equipreinforce_jinjie");
        // Sounds are staggered at 0, 0.18 and 1.45 seconds to follow the effect.
        StartCoroutine(SOUND.PlaySoundDelay("Sound/system/card_starup", 0.18f));
        StartCoroutine(SOUND.PlaySoundDelay("Sound/New_Skill/skl_1015_bomb", 1.45f));
        
        GameObject tmpobj = Instantiate(ResManager.inst.ResLoad("Effect/UI/effect/UI_effect/UI_effect_kapaishengxing_boom", typeof(GameObject))) as GameObject;
        // The effect is parented to this panel's parent at its origin and removed after 2.9 s, so
        // it outlasts the 1.65 s switch.
        if (tmpobj != null)
        {
            tmpobj.transform.parent = transform.parent;
            tmpobj.transform.localPosition = Vector3.zero;
            tmpobj.transform.localScale = Vector3.one;
            Destroy(tmpobj, 2.9f);
        }
        
    }
}
