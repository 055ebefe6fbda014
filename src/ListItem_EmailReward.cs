/*
 * Shows one reward line in a mail. Type 1 is a card or pet, drawn with an icon, an edge border and
 * a count. Type 0 is a currency: id 1 is shown as text only, and other ids as a CoinAtlas icon
 * whose sprite name is the id.
 */
using DataProperty;
using UnityEngine;

public class ListItem_EmailReward : MonoBehaviour 
{
	UISprite icon;
	UISprite border;
	UILabel label;
	UILabel cnt;

	public void Init(int type,int id,int count)
	{
		if(type == 1)//nType = 1 cardid or petid = wParam   
		{
			border.enabled = true;
			cnt.enabled = true;
            label.enabled = false;
			DataProperty.Data vData = null;
			string szAtlasname = "edge";
			// Ids above 1000 and below 40000000 are cards, and ids above 40000000 are pets.
			// Exactly 40000000, or 1000 and below, matches neither branch, and only the size and
			// count are set.
			if(id < 40000000 && id > 1000)//卡
			{
				vData = DataListManager.inst.GetData("Card",id);
				UI.UpdateItemIconSprite(icon,vData.GetString("AtlasName"), vData.GetString("icon"));
				Share.CardInfo vCardinfo = new Share.CardInfo(vData);
				UI.UpdateItemIconSprite(border,szAtlasname,"white");
				PLAYER.UpdateItemEdge(border,vCardinfo);
			}
			else if(id > 40000000)//宠物
			{
				vData = DataListManager.inst.GetData("Pet",id);
				UI.UpdateItemIconSprite(icon,vData.GetString("AtlasName"), vData.GetString("IconName"));
				Share.PetInfo vPetinfo = new Share.PetInfo(vData);
				UI.UpdateItemIconSprite(border,szAtlasname,"white");
				PLAYER.UpdateItemEdge(border,vPetinfo);
			}
			icon.SetDimensions(82, 82); 
			cnt.text = "x" + count;
		}
		else if(type == 0)    
		{
			cnt.enabled = false;
			if(id == 1) 
			{
				icon.enabled = false;
				// The label moves 50 units left while the icon is hidden; each call with id 1
				// moves it again.
				label.transform.localPosition -= (new Vector3(50, 0, 0));
				label.text = COLOR.NSkillInventoryBlue + TEXT.LABEL("Coin1") + "[-]" + COLOR.NCostYellow + " +" + count.ToString() + "[-]";
			} 
			else 
			{
				string atlasName = "CoinAtlas";
				UI.UpdateItemIconSprite(icon, atlasName, id.ToString());  
				icon.SetDimensions(50, 50);   
				label.text = COLOR.NCostYellow + " +" + count.ToString() + COLOR.NEnd;
			} 
		}
	}

	void Awake()
	{
		icon = transform.Find("Sprite_Icon").GetComponent<UISprite>();
		border = transform.Find("Sprite_Border").GetComponent<UISprite>();
		label = transform.Find("Label_Text").GetComponent<UILabel>();
		// Label_Cnt is looked up under the icon, not under the row.
		cnt = icon.transform.Find("Label_Cnt").GetComponent<UILabel>();
	}
}
