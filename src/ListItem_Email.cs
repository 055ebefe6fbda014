/*
 * Displays one mail entry in Panel_Email's list. Awake finds the child widgets by path and records
 * their starting colours. Init fills the row from an IEmail: EmailType 0 shows a titled notice
 * whose button and background open the detail view, and other types show an item icon with a count
 * and a get button. Received mail is greyed and its button disabled. Clicks report back through
 * the panel's callbacks, and a background click also sets the panel's CurItem.
 */
using System.Collections.Generic;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;

public class ListItem_Email : MonoBehaviour 
{
	UISprite icon;
	UISprite flag;
	UISprite bg;
	UISprite border;
	UISprite funcBtn;

	UILabel labelDate;
	UILabel labelDelTime;
	UILabel labelDesc;
	
	Panel_Email myPanel;
	public IEmail myInfo;

    /// <summary>
    /// Starting colours, captured once in Awake by SaveWidgetColor.
    /// </summary>
    Dictionary<UIWidget, Color> colorDic= new Dictionary<UIWidget,Color>();

	public void Init(Panel_Email myPanel, IEmail myInfo)
	{
		this.myPanel = myPanel;
		this.myInfo = myInfo;
		if(myInfo.EmailType == 0)
		{
			icon.spriteName = myInfo.Icon;
			icon.GetComponentInChildren<UILabel>().text = string.Empty;
			// Type 0 uses a 55-pixel icon with no count text; other types use 95 pixels with an
			// "x" count.
			icon.SetDimensions(55, 55);
			UIEventListener.Get(bg.gameObject).onClick = OnBgClick;
			
			funcBtn.GetComponentInChildren<UILabel>().text = TEXT.LABEL("ActivityCheck");
			
			labelDesc.text = myInfo.Title;
			border.spriteName = "white";
			
			UIEventListener.Get(funcBtn.gameObject).onClick = OnBgClick;

            labelDelTime.text = string.Empty;

		}
		else
		{
			UI.UpdateItemIconSprite(icon,myInfo.AtlasName, myInfo.IconName);
			icon.GetComponentInChildren<UILabel>().text = "x" + myInfo.Count;
			icon.SetDimensions(95, 95);
			labelDesc.text = myInfo.RewardName;
			funcBtn.GetComponentInChildren<UILabel>().text = TEXT.LABEL("PetWay1Go");
			UIEventListener.Get(funcBtn.gameObject).onClick = OnGetBtnClick;
			border.spriteName = myInfo.BorderName;

            labelDelTime.text = myInfo.DelTime;
		}
		labelDate.text = myInfo.SendTime.ToString ("yyyy-MM-dd");
		// Received mail gets the grey sprite, and its collider is disabled so the button no longer
		// reacts.
		funcBtn.spriteName = myInfo.IsReceive ? "grayBtn" : "green_btn";
		funcBtn.collider.enabled = !myInfo.IsReceive;

        SetWidgetColor(myInfo.IsReceive);
	}
	
	/// <summary>
	/// A full pack blocks claiming. Init wires this handler only for non-zero types; the EmailType
	/// 0 branch here calls Receive instead of Get.
	/// </summary>
	void OnGetBtnClick(GameObject go)
	{
        if (PLAYER.GetPackgeItemCnt() >= PLAYER.PackCntMax)
        {
            UI.FloatingBox(TEXT.MESSAGE("PackFullMap"), 100, default(Color), 400);
            return;
        }
		if(myInfo.EmailType == 0)
		{
			myInfo.Receive(myPanel.ReceiveResult);
		}
		else
		{
			myInfo.Get(myPanel.OnGetAllReward);
		}
	}
	
	void OnBgClick(GameObject go)
    {
		SOUND.PlaySound(SOUND_PATH.BtnClick6);
		myPanel.CurItem = this;
		myInfo.GetDetail(myPanel.DetailResult);
	}

	void Awake()
	{
		icon = transform.Find("Sprite_Icon").GetComponent<UISprite>();
		flag = transform.Find("Sprite_Flag").GetComponent<UISprite>();
		bg = transform.Find("bg").GetComponent<UISprite>();
		labelDate = transform.Find("Label_Date").GetComponent<UILabel>();
        labelDelTime = transform.Find("Label_DelTime").GetComponent<UILabel>();
		labelDesc = transform.Find("Label_Desc").GetComponent<UILabel>(); 
		border = transform.Find("Sprite_Border").GetComponent<UISprite>();
		funcBtn = transform.Find("Sprite_FuncBtn").GetComponent<UISprite>();

        SaveWidgetColor();
	}

    void SaveWidgetColor()
    {
        colorDic.Add(labelDate, labelDate.color);
        colorDic.Add(labelDelTime, labelDelTime.color);
        colorDic.Add(icon, icon.color);
        colorDic.Add(flag, flag.color);
        colorDic.Add(bg, bg.color);
        colorDic.Add(border, border.color);
    }

    /// <summary>
    /// Only received mail changes: multiplying a Color by 0.5 also halves alpha, so alpha is reset
    /// to 1 afterwards, and white becomes (0.5, 0.5, 0.5, 1). Mail not yet received keeps its
    /// colours.
    /// </summary>
    void SetWidgetColor(bool isReceive)
    {
        if (isReceive)
        {
            bg.collider.enabled = false;

            foreach (var item in colorDic)
            {
                item.Key.color *= 0.5f;
                item.Key.alpha = 1;
            }
        }
    }
}
