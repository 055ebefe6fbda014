/*
 * Collects a new family's name and motto and sends the creation request to FamilyManager once the
 * money check passes and both fields are within their length limits. The creation cost is read
 * from the manager once, when the panel wakes, and shown on the Coin label.
 */
using System.Collections.Generic;
using UnityEngine;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public class Panel_FamilyCreate : IPanel
{
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    FamilyManager mManager;

    UIInput mTitleInput;
    UIInput mWordInput;

    int mCreateCost;

    protected override void OnAwake()
    {
        this.mLabels = UI.GetUIElement<UILabel>(this.transform);
        this.mSprites = UI.GetUIElement<UISprite>(this.transform);

	    mTitleInput = this.transform.Find("Title/Input").GetComponent<UIInput>();
	    mWordInput = this.transform.Find("Word").GetComponent<UIInput>();

        UIEventListener.Get(this.mSprites["Create"].gameObject).onClick = this.OnCreateClick;
        UIEventListener.Get(this.mSprites["Close"].gameObject).onClick = this.OnMaskClick;
        this.mManager = FamilyManager.Inst;

        this.mCreateCost = this.mManager.GetCreateCost();
        this.mLabels["Coin"].text = this.mCreateCost.ToString();

        UI.AddPanel<Panel_FamilyCreate>(this);
    }

    void OnMaskClick(GameObject obj)
    {
        SetVisible(false, false);
    }

    void OnCreateClick(GameObject obj)
    {
	    // When the money check returns true, the request is dropped before the inputs are read.
	    bool ret = UI.CheckMoneyEnough(mCreateCost, true);
	    if (ret) 
	    {
		    return;
	    }    
	

        string title = this.mTitleInput.value;
		
		int nameLength = Calc.GetWordLen(title);
		// Names are accepted only when Calc.GetWordLen gives 4 to 10. The motto is limited
		// separately, to 25 characters by string length.
		if(nameLength < 4 || nameLength > 10)
		{
			UI.FloatingBox(TEXT.MESSAGE("FamilyNameLenError"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
			return;
		}

        string word = this.mWordInput.value;

        if (word.Length > 25)
        {
            UI.FloatingBox(TEXT.MESSAGE("FamilyContentError"), 100, new Color(), 400, "UI", "Sound/system/button_click_2");
            return;
        }

        this.mManager.SendCreateInfo(title, word);
    }

    public void Init()
    {
        // Each input's value is reset to its default text only when that default differs from the
        // matching localized label.
        if (mTitleInput.defaultText != TEXT.LABEL("ChineseCharacterLength2To5"))
        {
            mTitleInput.value = mTitleInput.defaultText;
        }
        if (mWordInput.defaultText != TEXT.LABEL("CreateFamilyInfoInput"))
        {
            mWordInput.value = mWordInput.defaultText;
        }
    }

    public void ResetName()
    {
        mTitleInput.value = mTitleInput.defaultText;
    }
}
