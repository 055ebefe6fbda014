/*
 * Drives the family blessing panel: gold and diamond blessings, each with a daily count, and
 * frozen contribution that can be unlocked with diamonds. Init refreshes both rest timers and then
 * fills the panel from the player's currency table. While the panel is open, the currency
 * callbacks registered in OnOpen redraw the matching section whenever a count changes. The cost
 * labels written by the update methods are also the price source that the click handlers parse and
 * check before asking FamilyManager to send a request. Bless prices and rewards come from a
 * FamilyBlessRest row chosen by the remaining count, and the unlock price comes from the
 * FamilyBlessUnlock table.
 */
using System.Collections.Generic;
using UnityEngine;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public class Panel_FamilyBless : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;
    FamilyInfo mInfo;

    FamilyManager mManager;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_FamilyBless>(this);

        this.mLabels = UI.GetUIElement<UILabel>(this.transform);
        this.mSprites = UI.GetUIElement<UISprite>(this.transform);
        
        UIEventListener.Get(this.mSprites["Close"].gameObject).onClick = this.OnCloseClick;
        UIEventListener.Get(this.mSprites["Unlock"].gameObject).onClick = this.OnUnlockClick;
        UIEventListener.Get(this.mSprites["DailyBless"].gameObject).onClick = this.OnGlodBlessClick;
        UIEventListener.Get(this.mSprites["DiamondBless"].gameObject).onClick = this.OnDiamondBlessClick;

        this.mManager = FamilyManager.Inst;

        Texture2D tex = Singleton<ResManager>.inst.ResLoad("UI/Texture/Family/GoldBless", typeof(Texture2D)) as Texture2D;
        this.transform.Find("GoldBless/Texture").GetComponent<UITexture>().mainTexture = tex;

	    tex = Singleton<ResManager>.inst.ResLoad("UI/Texture/Family/DiamondBless", typeof(Texture2D)) as Texture2D;
        this.transform.Find("DiamondBless/Texture").GetComponent<UITexture>().mainTexture = tex;
    }

    protected override void OnOpen()
    {
        // Each callback is registered with this object's instance ID and receives the currency's
        // old and new value.
        PLAYER.RegisterCoinTask(CurrenciesType.FamilyBlessGold, this.OnRefreshGoldBlessRestTime, this.gameObject.GetInstanceID());
        PLAYER.RegisterCoinTask(CurrenciesType.FamilyBlessDiamond, this.OnRefreshDiamondBlessRestTime, this.gameObject.GetInstanceID());
        PLAYER.RegisterCoinTask(CurrenciesType.FamilyContribution, this.OnRefreshContribution, this.gameObject.GetInstanceID());
        PLAYER.RegisterCoinTask(CurrenciesType.FamilyFreezeContribution, this.OnRefreshUnlockContribution, this.gameObject.GetInstanceID());
    }

    void OnRefreshGoldBlessRestTime(int before, int after)
    {
        // Unity's overloaded equality treats a destroyed component as null, so a callback that
        // arrives after the panel is destroyed stops here, and an inactive panel is also skipped.
        if (this == null)
            return;

        if (this.gameObject == null || !this.gameObject.activeSelf)
            return;

        int restTime = after;
        this.UpdateGoldBless(restTime);
    }

    void OnRefreshDiamondBlessRestTime(int before, int after)
    {
        if (this == null)
            return;

        if (this.gameObject == null || !this.gameObject.activeSelf)
            return;

        int restTime = after;
        this.UpdateDiamondBless(restTime);
    }

    void OnRefreshContribution(int before, int after)
    {
        if (this == null)
            return;

        if (this.gameObject == null || !this.gameObject.activeSelf)
            return;

        int contribute = after;
        // Each contribution handler receives only one changed value, so the other is read from the
        // player's current currency table.
        int unlockValue = PLAYER.Currrencise[CurrenciesType.FamilyFreezeContribution];
        this.UpdateContributeInfo(contribute, unlockValue);
    }

    void OnRefreshUnlockContribution(int before, int after)
    {
        if (this == null)
            return;

        if (this.gameObject == null || !this.gameObject.activeSelf)
            return;

        int contribute = PLAYER.Currrencise[CurrenciesType.FamilyContribution];
        int unlockValue = after;
        this.UpdateContributeInfo(contribute, unlockValue);
    }

    void OnCloseClick(GameObject obj)
    {
        // When no close handler is attached, closing returns to the camp panel, initialised with
        // 1.
        if (this.OnCloseEvent == null)
        {
            Panel_Camp panel = UI.GetPanel<Panel_Camp>();
            panel.Init(1);
            panel.SetVisible(true, false);
        }

        this.SetVisible(false, false);
    }

    void OnUnlockClick(GameObject obj)
    {
		// The cost is read back from the label text set by UpdateContributeInfo, so that label must
		// hold a plain integer with no markup.
		int diamond = int.Parse(this.mLabels["UnlockValue"].text);
		// When the check returns true, nothing is sent; otherwise the unlock request goes to the
		// manager.
		bool ret = UI.CheckDiamondEnough(diamond, true);
		if (ret) 
		{
			return;
		}    
		
        this.mManager.SendUnlcok();
    }

    void OnGlodBlessClick(GameObject obj)
    {
		// The gold price is parsed from the GoldCost label, which UpdateGoldBless writes as a
		// plain integer.
		int gold = int.Parse(this.mLabels["GoldCost"].text);
		bool ret = UI.CheckMoneyEnough(gold, true);
		if (ret) 
		{
			return;
		}    
		        
        this.mManager.SendGoldBless();
    }

    void OnDiamondBlessClick(GameObject obj)
    {
		int diamond = int.Parse(this.mLabels["DiamondCost"].text);
		bool ret = UI.CheckDiamondEnough(diamond, true);
		if (ret) 
		{
			return;
		}    
		
        this.mManager.SendDiamondBless();
    }

    public void UpdateGoldBless(int restTime)
    {
        Data familyConfig = DataListManager.inst.GetData("ConstConfig", 1);
        int dailyBlessTotal = familyConfig.GetInt("DailyBlessTotal");

        // Picks the table row from the remaining count. With a total of 5, 5 left gives row 1 and
        // 2 left gives row 4, while 0 left gives 6, which is clamped to row 5 so the last row's
        // price still shows.
        int tmpRestTime = dailyBlessTotal - restTime + 1;
        if (tmpRestTime > dailyBlessTotal)
            tmpRestTime = dailyBlessTotal;
        Data bless = DataListManager.inst.GetData("FamilyBlessRest", tmpRestTime);        

        this.mLabels["DailyRest"].text = string.Format(TEXT.LABEL("FamilyBlessRest"), restTime, dailyBlessTotal);
        this.mLabels["GoldBlessAdd"].text = "+" + bless.GetInt("goldContributeAdd");
        this.mLabels["GoldCost"].text = bless.GetInt("gold").ToString();
        // At zero remaining, the button turns gray and its collider is disabled so it cannot be
        // clicked; otherwise it is green and clickable.
        if (restTime == 0)
        {
            this.mLabels["DailyRest"].text = string.Format(TEXT.LABEL("FamilyBlessRest"),
                             "[ffe238]" + restTime + "[-]", "[e7d9c7]" + dailyBlessTotal + "[-]");
            this.mSprites["DailyBless"].spriteName = "btn_new_gray";
            this.mSprites["DailyBless"].GetComponent<BoxCollider>().enabled = false;
            this.mLabels["GoldCost"].effectColor = COLOR.EffColor_Gray;
        }
        else
        {
            this.mLabels["DailyRest"].text = string.Format(TEXT.LABEL("FamilyBlessRest"),
                            "[ffe238]" + restTime + "[-]", "[e7d9c7]" + dailyBlessTotal + "[-]");
            this.mSprites["DailyBless"].spriteName = "tip_btn_green";
            this.mSprites["DailyBless"].GetComponent<BoxCollider>().enabled = true;
            this.mLabels["GoldCost"].effectColor = COLOR.EffColor_Green;
        }        
    }

    public void UpdateDiamondBless(int restTime)
    {
        Data familyConfig = DataListManager.inst.GetData("ConstConfig", 1);
        int diamondBlessTotal = familyConfig.GetInt("DiamondBlessTotal");

        // Same row choice as the gold blessing, using the diamond total.
        int tmpRestTime = diamondBlessTotal - restTime + 1;
        if (tmpRestTime > diamondBlessTotal)
            tmpRestTime = diamondBlessTotal;
        Data bless = DataListManager.inst.GetData("FamilyBlessRest", tmpRestTime);
        this.mLabels["DiamondBlessAdd"].text = "+" + bless.GetInt("diamondContributeAdd");
        this.mLabels["DiamondCost"].text = bless.GetInt("diamond").ToString();
        // At zero remaining, the diamond button is grayed out and disabled; otherwise it is shown
        // red and clickable.
        if (restTime == 0)
        {
            this.mLabels["DiamondRest"].text = string.Format(TEXT.LABEL("FamilyBlessRest"),
                              "[ffe238]" + restTime + "[-]", "[e7d9c7]" + diamondBlessTotal + "[-]");            
            this.mSprites["DiamondBless"].spriteName = "btn_new_gray";
            this.mSprites["DiamondBless"].GetComponent<BoxCollider>().enabled = false;
            this.mLabels["DiamondCost"].effectColor = COLOR.EffColor_Gray;
        }
        else
        {
            this.mLabels["DiamondRest"].text = string.Format(TEXT.LABEL("FamilyBlessRest"),
                            "[ffe238]" + restTime + "[-]", "[e7d9c7]" + diamondBlessTotal + "[-]");
            this.mSprites["DiamondBless"].spriteName = "btn_new_red";
            this.mSprites["DiamondBless"].GetComponent<BoxCollider>().enabled = true;
            this.mLabels["DiamondCost"].effectColor = COLOR.EffColor_Red;
        }          
    }

    public void UpdateContributeInfo(int contribute, int unlockValue)
    {
        // When frozen contribution is above zero, the unlock button and its price are shown. At
        // zero or below, the button is hidden and only the current contribution is displayed.
        if (unlockValue > 0)
        {
            this.mSprites["Unlock"].gameObject.SetActive(true);

            DataProperty.DataList dataList = DataListManager.inst.GetDataList("FamilyBlessUnlock");

            int unlockGold = 0;
            bool isFind = false;
            // Rows are scanned in table order, and the first whose range exceeds the frozen amount
            // sets the price. With ranges 100 and 500, a frozen amount of 300 takes the second
            // row's cost. If no row exceeds it, as with 600, the last row's cost is used.
            for (int i = 0; i < dataList.Count; i++)
            {
                DataProperty.Data data = dataList.GetByIndex(i);
                int range = data.GetInt("range");
                if (range > unlockValue)
                {
                    unlockGold = data.GetInt("cost");
                    isFind = true;
                    break;
                }
            }
            if (!isFind)
            {
                DataProperty.Data data = dataList.GetByIndex(dataList.Count - 1);
                unlockGold = data.GetInt("cost");
            }

            this.mLabels["UnlockValue"].text = unlockGold.ToString();
            // The current contribution is followed by the frozen amount in parentheses, in a
            // second colour.
            this.mLabels["ContributionValue"].text = "[e7d9c7]" + contribute + "[-]" + "[52a236](" + unlockValue + ")[-]";
        }
        else
        {
            this.mSprites["Unlock"].gameObject.SetActive(false);
            this.mLabels["ContributionValue"].text = "[e7d9c7]" + contribute.ToString() + "[-]";
        }
    }

    public void Init(FamilyInfo info)
    {
        // Rest timers are refreshed before the counts are read from the currency table below.
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.FamilyBlessGoldRest);
        Singleton<RefreshTimer>.inst.RefreshRestTime(RefreshTimer.RefreshType.FamilyBlessDiamondRest);

        this.mInfo = info;
        int blessGoldRestTime = PLAYER.Currrencise[CurrenciesType.FamilyBlessGold];
        int blessDiamondRestTime = PLAYER.Currrencise[CurrenciesType.FamilyBlessDiamond];
        this.UpdateGoldBless(blessGoldRestTime);
        this.UpdateDiamondBless(blessDiamondRestTime);

        int unlockValue = PLAYER.Currrencise[CurrenciesType.FamilyFreezeContribution];
        int contribute = PLAYER.Currrencise[CurrenciesType.FamilyContribution];
        this.UpdateContributeInfo(contribute, unlockValue);
    }
}
