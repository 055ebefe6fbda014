/*
 * Shows a pop-up card for one dungeon entry, filling its icon, border, count line, description and
 * name from DataInfo. Most of these steps branch on Type between item, monster and pet. The caller
 * must set Type, DataInfo and Atlas before Init, since every Update method reads them. A Type
 * outside the three handled values leaves the icon, count and name unchanged, while the
 * description is always written. A click on the Mask sprite hides the panel again.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;
using Share;


public class Panel_DungeonItemInfo : IPanel {
	
	/// <summary>
	/// Labels and sprites under this panel, keyed by element name; the methods below index them
	/// directly, so a missing key throws.
	/// </summary>
	private Dictionary<string, UILabel> mLabels;
	private Dictionary<string, UISprite> mSprites;
	
			
	/// <summary>
	/// Atlas that supplies the Border sprite; only UpdateIcon reads it.
	/// </summary>
	public string Atlas;
	public bool isBoss;
	public bool isPiece;	
	
	public Vector3 IconPos = Vector3.zero;
	
	public Data DataInfo = null;
	
	public ListItem_DungeonItem.ItemType Type;
	
	protected override void OnAwake()
    {
		UI.AddPanel<Panel_DungeonItemInfo>(this);
		mLabels = UI.GetUIElement<UILabel>( transform );
		mSprites = UI.GetUIElement<UISprite>( transform );
		// Assigned with = rather than +=, so this handler replaces any other click handler on the
		// Mask object.
		UIEventListener.Get(mSprites["Mask"].gameObject).onClick = OnCloseClick;
		
	}
	
	protected override void OnOpen()
    {
	}
	
	void OnCloseClick(GameObject go)
	{
		SetVisible ( false, false);	
	}
	
	public void Init()
	{
		UpdateIcon();
		UpdateOwnNum();
		UpdateDescription();
		UpdateName();		
	}
	

	
	protected override void OnSetDepth()
    {
		// Each depth update resets the local position to (0, 0, -400), overriding any earlier
		// SetPos placement.
		transform.localPosition = Vector3.forward * (-400f);
	}

	
	void UpdateIcon()
	{
				
		string borderName = string.Empty;
		if( Type == ListItem_DungeonItem.ItemType.ITEM ){
			string iconName = DataInfo.GetString ("icon");
			// Items may keep their icon under either "icon" or "IconName"; the second is read only
			// when the first is an empty string.
			if(iconName == string.Empty){
				iconName = DataInfo.GetString("IconName");
			}
			UI.UpdateItemIconSprite( mSprites["Icon"], DataInfo.GetString("AtlasName"), iconName );	
			mSprites["Icon"].transform.localPosition = Vector3.zero;
			// Items draw centred at 85x85, while monsters and pets below are raised 9 units and
			// sized 109 and 100.
			mSprites["Icon"].SetDimensions(85,85);
	
			CardInfo card = new CardInfo( DataInfo );					
			UI.UpdateItemIconSprite( mSprites["Border"], Atlas, "white" );		
				
		}else if(Type == ListItem_DungeonItem.ItemType.MONSTER){				
			UI.UpdateItemIconSprite( mSprites["Icon"], DataInfo.GetString("AtlasDungeon"), DataInfo.GetString("HudIconName") );	
			// Only monsters get the boss border; items and pets use the "white" sprite from the
			// same atlas.
			borderName = "borderBoss";
			mSprites["Icon"].transform.localPosition = new Vector3(0,9,0);
			mSprites["Icon"].SetDimensions(109,109);
			UI.UpdateItemIconSprite( mSprites["Border"], Atlas, borderName );		
		}
		else if(Type == ListItem_DungeonItem.ItemType.PET)
		{
			UI.UpdateItemIconSprite( mSprites["Icon"], DataInfo.GetString("AtlasName"), DataInfo.GetString("IconName") );	
			mSprites["Icon"].transform.localPosition = new Vector3(0,9,0);
			mSprites["Icon"].SetDimensions(100,100);
				
			PetInfo petInfo = new PetInfo( DataInfo );
			UI.UpdateItemIconSprite( mSprites["Border"], Atlas, "white");			
		}
		UISpriteData childData = mSprites["Icon"].atlas.GetSprite(mSprites["Icon"].spriteName);
		
	}
	
	void UpdateOwnNum()
	{
		if(Type == ListItem_DungeonItem.ItemType.ITEM || Type == ListItem_DungeonItem.ItemType.PET)
		{
			// Items and pets show the owned count looked up by DataInfo.ID, green-tagged between
			// the OWN and Num labels.
			mLabels["Num"].text = TEXT.LABEL("OWN") + COLOR.NGreen + PLAYER.GetItemNum(DataInfo.ID) + COLOR.NEnd + TEXT.LABEL("Num");						
		}
		else if(Type == ListItem_DungeonItem.ItemType.MONSTER)
		{
			// Monsters show the required level from the "level" field instead of a count.
			mLabels["Num"].text = TEXT.LABEL("NeedLevel") + COLOR.NGreen + DataInfo.GetInt("level")+ COLOR.NEnd;
		}
		
	}	
	void UpdateDescription()
	{
		mLabels["Description"].text = DataInfo.GetString("Description");
	}
	
	void UpdateName()		
	{
		if(Type == ListItem_DungeonItem.ItemType.ITEM)
		{
			mLabels["Name"].text = DataInfo.GetString("ItemName");
		}
		else if(Type == ListItem_DungeonItem.ItemType.MONSTER)
		{
			mLabels["Name"].text = DataInfo.GetString("MonsterName");
		}
		else if(Type == ListItem_DungeonItem.ItemType.PET)
		{
			mLabels["Name"].text = DataInfo.GetString("PetName");
		}
	}
	
	public void SetPos(Vector3 pos)
	{
		// Sets world position, whereas OnSetDepth sets the local position.
		transform.position = pos;
	}
	

}
