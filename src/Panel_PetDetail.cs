/*
 * Shows one pet in a four-tab detail panel: an info page, a page with no drawn data, a raise-star
 * page and a hatch page. Beside the tabs it shows a left column and a 3D preview model. Init
 * stores the pet and the starting tab, and OnOpen then hides every page, draws the chosen one,
 * gates tabs 1–3 through Verification and, on tab 0, starts an animation loop on the preview. Tab
 * toggles route through ShowPageN into UpdatePageN, and each UpdatePageN ends by refreshing the
 * red dots. Buttons send equip, raise-star and hatch requests whose reply callbacks redraw page 1,
 * 3 or 4. UpdatePage3 fills matList and card, and OnClickLevelStar later reads them.
 */
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Util;

public class Panel_PetDetail : IPanel
{
	/// <summary>
	/// Filled in OnAwake from the panel hierarchy and keyed by widget name; every lookup below
	/// indexes by string, so a widget name missing from the prefab throws at that line.
	/// </summary>
	private Dictionary<string, UILabel> mLabels;

	private Dictionary<string, UISprite> mSprites;

	/// <summary>
	/// Pet being shown. Set only by Init and read by every page, red-dot and click method.
	/// </summary>
	private PetInfoNew petInfo;

	private Transform tabGroup;

	private Transform pageGroup;

	private Transform starGroup;

	private Transform mainModel;

	private Transform starItem1;

	private Transform starItem2;

	private Transform hatchItem1;

	private Transform hatchItem2;

	private Transform LSMatGrid;

	private Transform HMatGrid;

	private GameObject petObj;

	private UIToggle[] togAry;

	/// <summary>
	/// Index of the current page, 0 to 3. OnOpen indexes togAry with it, so values outside that
	/// range throw there.
	/// </summary>
	private int tabIndex;

	/// <summary>
	/// Raise-star cost taken in UpdatePage3's non-final branch. Entry 0's count is shown as text
	/// and is the amount compared with gold, and entry 1 is a card material. OnClickLevelStar reads
	/// entry 1, so it relies on that branch having run.
	/// </summary>
	private List<PetMaterial> matList;

	/// <summary>
	/// Player's card for matList[1]. When the player owns none, UpdatePage3 stores a placeholder
	/// built from the "Card" table with CurrentCount 0, so later checks see zero.
	/// </summary>
	private Share.CardInfo card;

	/// <summary>
	/// Pixel width of a full stat bar on page 1 and on the non-hatch branch of page 4. For example,
	/// FerityNormalized 0.75 gives a background of 216 and a foreground of 212.
	/// </summary>
	private int maxPropWidth = 288;

	/// <summary>
	/// Width handed to PetInfoNew.GetNormalized for the hatch branch's stat bars.
	/// </summary>
	private int maxPropWidth1 = 284;

	/// <summary>
	/// Static, so every instance shares it. Its Done callback, if set, is invoked on entering page
	/// 3, after an equip click, before opening quality or level-up, and after sending a raise-star
	/// request.
	/// </summary>
	public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

	/// <summary>
	/// Holds the latest star burst effect. SetStarColor's second loop tests it for null to decide
	/// whether a burst has already been spawned.
	/// </summary>
	private GameObject RaiseStarEff;

	private GameObject RaiseStarEff1;

	public PetInfoNew Info
	{
		get
		{
			return this.petInfo;
		}
	}

	public int TabIndex
	{
		get
		{
			return this.tabIndex;
		}
	}

	/// <summary>
	/// Only stores state and draws nothing. The page is drawn when OnOpen runs, so call this before
	/// making the panel visible.
	/// </summary>
	public void Init(PetInfoNew petInfo, int tabIndex)
	{
		this.petInfo = petInfo;
		this.tabIndex = tabIndex;
	}

	/// <summary>
	/// UIToggle.current is the toggle that raised onChange. The page follows its value, and the
	/// tab's label is shown only while the tab is not selected. The page is redrawn only on
	/// selection, not on deselection.
	/// </summary>
	public void ShowPage1()
	{
		this.pageGroup.GetChild(0).gameObject.SetActive(UIToggle.current.value);
		this.mLabels["Tab1"].enabled = !UIToggle.current.value;
		if (UIToggle.current.value)
		{
			this.UpdatePage1();
		}
	}

	/// <summary>
	/// Unlike the other tabs, this one has no redraw step.
	/// </summary>
	public void ShowPage2()
	{
		this.pageGroup.GetChild(1).gameObject.SetActive(UIToggle.current.value);
		this.mLabels["Tab2"].enabled = !UIToggle.current.value;
	}

	public void ShowPage3()
	{
		this.pageGroup.GetChild(2).gameObject.SetActive(UIToggle.current.value);
		this.mLabels["Tab3"].enabled = !UIToggle.current.value;
		if (UIToggle.current.value)
		{
			this.UpdatePage3(false);
		}
	}

	public void ShowPage4()
	{
		this.pageGroup.GetChild(3).gameObject.SetActive(UIToggle.current.value);
		this.mLabels["Tab4"].enabled = !UIToggle.current.value;
		if (UIToggle.current.value)
		{
			this.UpdatePage4();
		}
	}

	/// <summary>
	/// Draws the info page. InitLefInfo is called with isNext false, so CreateObj keeps the current
	/// preview when its name already matches the pet id.
	/// </summary>
	private void UpdatePage1()
	{
		this.InitLefInfo(this.petInfo, true, false);
		this.tabIndex = 0;
		this.pageGroup.GetChild(0).gameObject.SetActive(true);
		UI.UpdateItemIconSprite(this.mSprites["P1Icon"], this.petInfo.AtlasName, this.petInfo.IconName);
		this.mSprites["P1Tag"].enabled = this.petInfo.IsEquip;
		this.mLabels["P1Level"].text = "Lv." + this.petInfo.Level;
		this.mLabels["P1Name"].text = this.petInfo.Name_CN;
		this.mLabels["P1Name"].color = this.petInfo.QualityColor;
		this.mSprites["P1Border"].spriteName = this.petInfo.QualityBorder;
		this.mLabels["Prop1Value"].text = this.petInfo.Ferity.ToString();
		this.mLabels["Prop2Value"].text = this.petInfo.Agility.ToString();
		this.mLabels["Prop3Value"].text = this.petInfo.Survival.ToString();
		// Each background bar is the normalized stat times 288, and each foreground bar is 4 px
		// narrower. For example, 0.5 gives 144 and 140.
		this.mSprites["Prop1Bg"].width = (int)(this.petInfo.FerityNormalized * (float)this.maxPropWidth);
		this.mSprites["Prop2Bg"].width = (int)(this.petInfo.AgilityNormalized * (float)this.maxPropWidth);
		this.mSprites["Prop3Bg"].width = (int)(this.petInfo.SurvivalNormalized * (float)this.maxPropWidth);
		this.mSprites["Prop1Fg"].width = this.mSprites["Prop1Bg"].width - 4;
		this.mSprites["Prop2Fg"].width = this.mSprites["Prop2Bg"].width - 4;
		this.mSprites["Prop3Fg"].width = this.mSprites["Prop3Bg"].width - 4;
		this.mLabels["EXP"].text = TEXT.LABEL("PetExp") + ":" + this.petInfo.EXP_Label;
		// The color tag prefix is concatenated with the numeric stat to form NGUI markup text.
		this.mLabels["BProp1Value"].text = PLAYER.PROP_Color + this.petInfo.Atk;
		this.mLabels["BProp2Value"].text = PLAYER.PROP_Color + this.petInfo.Tenacity;
		this.mLabels["BProp3Value"].text = PLAYER.PROP_Color + this.petInfo.Def;
		this.mLabels["BProp4Value"].text = PLAYER.PROP_Color + this.petInfo.Dodge;
		this.mLabels["BProp5Value"].text = PLAYER.PROP_Color + this.petInfo.Hit;
		this.mLabels["BProp6Value"].text = PLAYER.PROP_Color + this.petInfo.Crit;
		this.mLabels["BProp7Value"].text = PLAYER.PROP_Color + this.petInfo.MaxHP;
		this.UpdateTabRedDot();
	}

	/// <summary>
	/// Records the tab and shows page 2. No pet data is written to it here.
	/// </summary>
	private void UpdatePage2()
	{
		this.tabIndex = 1;
		this.pageGroup.GetChild(1).gameObject.SetActive(true);
	}

	/// <summary>
	/// Draws the raise-star page. isRaiseStar is true only when the call comes from OnRaiseStar,
	/// and it makes SetStarColor play its sound and effects for newly lit stars.
	/// </summary>
	private void UpdatePage3(bool isRaiseStar = false)
	{
		if (Panel_PetDetail.GuideDoneList.Done != null)
		{
			Panel_PetDetail.GuideDoneList.Done();
		}
		this.tabIndex = 2;
		this.InitLefInfo(this.petInfo, true, false);
		this.pageGroup.GetChild(2).gameObject.SetActive(true);
		UI.UpdateItemIconSprite(this.mSprites["LSIcon1"], this.petInfo.AtlasName, this.petInfo.IconName);
		this.mSprites["LSBorder1"].spriteName = this.petInfo.QualityBorder;
		this.mLabels["LSScore1"].text = TEXT.LABEL("BattlePower") + this.petInfo.Score;
		// The left item shows the current star count, and the right item (non-final branch) shows
		// StarCount + 1 as a preview.
		Transform trans = this.starItem1.Find("stars");
		this.SetStarColor(trans, this.petInfo.StarCount, isRaiseStar);
		// At the final star there is nothing to raise. The single item moves to -185.87, while the
		// second item, the material grid and the raise button are hidden. The stats are shown
		// without additions.
		if (this.petInfo.IsFinalStar)
		{
			this.starItem1.transform.localPosition = new Vector3(-185.87f, 96f, 0f);
			this.starItem2.gameObject.SetActive(false);
			this.LSMatGrid.gameObject.SetActive(false);
			this.mSprites["ArrowStar"].enabled = false;
			this.mLabels["LSText"].enabled = true;
			this.mSprites["LevelStar"].gameObject.SetActive(false);
			this.mLabels["LSBProp1Value"].text = PLAYER.PROP_Color + this.petInfo.Atk;
			this.mLabels["LSBProp2Value"].text = PLAYER.PROP_Color + this.petInfo.Tenacity;
			this.mLabels["LSBProp3Value"].text = PLAYER.PROP_Color + this.petInfo.Def;
			this.mLabels["LSBProp4Value"].text = PLAYER.PROP_Color + this.petInfo.Dodge;
			this.mLabels["LSBProp5Value"].text = PLAYER.PROP_Color + this.petInfo.Hit;
			this.mLabels["LSBProp6Value"].text = PLAYER.PROP_Color + this.petInfo.Crit;
			this.mLabels["LSBProp7Value"].text = PLAYER.PROP_Color + this.petInfo.MaxHP;
		}
		else
		{
			// Moves the first item left to make room for the second item, the arrow and the
			// materials.
			this.starItem1.transform.localPosition = new Vector3(-325f, 96f, 0f);
			this.starItem2.gameObject.SetActive(true);
			this.LSMatGrid.gameObject.SetActive(true);
			this.mSprites["LevelStar"].gameObject.SetActive(true);
			Transform trans2 = this.starItem2.Find("stars");
			this.SetStarColor(trans2, this.petInfo.StarCount + 1, false);
			// At least two entries are required, because indexes 0 and 1 are read directly.
			this.matList = this.petInfo.GetRaiseStarCost();
			this.card = PLAYER.GetCardByID(this.matList[1].Id);
			// Owned count, taken as 0 when the player has no such card. The same value drives the
			// count label and the button state below.
			int curNum = (this.card == null) ? 0 : this.card.CurrentCount;
			UI.UpdateItemIconSprite(this.mSprites["LSMIcon2"], this.matList[1].AtlasName, this.matList[1].IconName);
			this.mLabels["LSMName1"].text = this.matList[0].Name.ToString();
			this.mLabels["LSMName2"].text = this.matList[1].Name.ToString();
			this.mLabels["LSCount1"].text = this.matList[0].Count.ToString();
			this.SetMatNum(this.mLabels["LSCount2"], curNum, this.matList[1].Count);
			// The first material slot (the one indexed by matList[0]) gets Init(null). The second
			// gets the card, or the zero-count placeholder, which is also kept in this.card for
			// OnClickLevelStar.
			ListItem_PetMaterial component = this.mLabels["LSMName1"].transform.parent.GetComponent<ListItem_PetMaterial>();
			component.Init(null);
			component = this.mLabels["LSMName2"].transform.parent.GetComponent<ListItem_PetMaterial>();
			if (this.card == null)
			{
				this.card = new Share.CardInfo(DataListManager.inst.GetData("Card", this.matList[1].Id));
				this.card.CurrentCount = 0;
			}
			component.Init(this.card);
			// The button is only restyled when IsGetMaterialEnable is false; otherwise it keeps
			// whatever sprite and collider state it had. For example, needing 5 while owning 3
			// grays it out and disables its collider.
			if (!PLAYER.IsGetMaterialEnable)
			{
				if (this.matList[1].Count > curNum)
				{
					this.mSprites["LevelStar"].spriteName = "grayBtn";
					this.mSprites["LevelStar"].collider.enabled = false;
					this.mLabels["Star"].effectColor = COLOR.EffColor_Gray;
				}
				else
				{
					this.mSprites["LevelStar"].spriteName = "greenBtn";
					this.mSprites["LevelStar"].collider.enabled = true;
					this.mLabels["Star"].effectColor = COLOR.EffColor_Green;
				}
			}
			this.mSprites["ArrowStar"].enabled = true;
			this.mLabels["LSText"].enabled = false;
			UI.UpdateItemIconSprite(this.mSprites["LSIcon2"], this.petInfo.AtlasName, this.petInfo.IconName);
			this.mSprites["LSBorder2"].spriteName = this.petInfo.QualityBorder;
			this.mLabels["LSScore2"].text = TEXT.LABEL("BattlePower") + this.petInfo.NextStarScore;
			// Each line reads as the current value followed by " + " and the gain from the next
			// star, with separate color tags closed by "[-]".
			this.mLabels["LSBProp1Value"].text = PLAYER.PROP_Color + this.petInfo.Atk + "[-] + " + PLAYER.PROPADD_Color + this.petInfo.AtkAddition + "[-]";
			this.mLabels["LSBProp2Value"].text = PLAYER.PROP_Color + this.petInfo.Tenacity + "[-] + " + PLAYER.PROPADD_Color + this.petInfo.TenacityAddition + "[-]";
			this.mLabels["LSBProp3Value"].text = PLAYER.PROP_Color + this.petInfo.Def + "[-] + " + PLAYER.PROPADD_Color + this.petInfo.DefAddition + "[-]";
			this.mLabels["LSBProp4Value"].text = PLAYER.PROP_Color + this.petInfo.Dodge + "[-] + " + PLAYER.PROPADD_Color + this.petInfo.DodgeAddition + "[-]";
			this.mLabels["LSBProp5Value"].text = PLAYER.PROP_Color + this.petInfo.Hit + "[-] + " + PLAYER.PROPADD_Color + this.petInfo.HitAddition + "[-]";
			this.mLabels["LSBProp6Value"].text = PLAYER.PROP_Color + this.petInfo.Crit + "[-] + " + PLAYER.PROPADD_Color + this.petInfo.CritAddition + "[-]";
			this.mLabels["LSBProp7Value"].text = PLAYER.PROP_Color + this.petInfo.MaxHP + "[-] + " + PLAYER.PROPADD_Color + this.petInfo.MaxHPAddition + "[-]";
		}
		this.UpdateTabRedDot();
	}

	/// <summary>
	/// Draws the hatch page. InitLefInfo gets isNext true, so CreateObj always rebuilds the
	/// preview, using the hatch target's id.
	/// </summary>
	private void UpdatePage4()
	{
		this.tabIndex = 3;
		this.InitLefInfo(this.petInfo, true, true);
		this.pageGroup.GetChild(3).gameObject.SetActive(true);
		UI.UpdateItemIconSprite(this.mSprites["HIcon1"], this.petInfo.AtlasName, this.petInfo.IconName);
		this.mSprites["HBorder1"].spriteName = this.petInfo.QualityBorder;
		this.mLabels["HName1"].text = this.petInfo.Name_CN;
		this.mLabels["HName1"].color = this.petInfo.QualityColor;
		Transform trans = this.hatchItem1.Find("stars");
		this.SetStarColor(trans, this.petInfo.StarCount, false);
		if (this.petInfo.CanHatch)
		{
			UI.UpdateItemIconSprite(this.mSprites["HIcon2"], this.petInfo.HatchAtlasName, this.petInfo.HatchIconName);
			this.mSprites["HBorder2"].spriteName = this.petInfo.HatchQualityBorder;
			this.mLabels["HName2"].text = this.petInfo.HatchName;
			this.mLabels["HName2"].color = this.petInfo.HatchQualityColor;
			this.hatchItem1.localPosition = new Vector3(-325.1953f, 170.6015f, 0f);
			this.hatchItem2.gameObject.SetActive(true);
			this.HMatGrid.gameObject.SetActive(true);
			this.mSprites["Arrow"].enabled = true;
			this.mLabels["HText"].enabled = false;
			this.mSprites["LevelStar"].gameObject.SetActive(true);
			this.mLabels["HCondition"].gameObject.SetActive(true);
			this.mSprites["Hatch"].gameObject.SetActive(true);
			// Totals of base plus addition for each of the three stats. The bars are scaled
			// against the largest of these through GetMaxPropLength.
			int num = this.petInfo.FerityAddition + this.petInfo.Ferity;
			int num2 = this.petInfo.AgilityAddition + this.petInfo.Agility;
			int num3 = this.petInfo.SurvivalAddition + this.petInfo.Survival;
			int maxPropLength = PetInfoNew.GetMaxPropLength(num, num2, num3);
			// The Fg sprite is sized from the base value and Fg1 from the total, both passed with
			// the stat's share of the largest total. Bg is then set 4 px narrower than Fg1.
			this.mSprites["HProp1Fg"].width = (int)PetInfoNew.GetNormalized(this.petInfo.Ferity, num, (float)num / (float)maxPropLength, this.maxPropWidth1);
			this.mSprites["HProp1Fg1"].width = (int)PetInfoNew.GetNormalized(num, num, (float)num / (float)maxPropLength, this.maxPropWidth1);
			this.mSprites["HProp2Fg"].width = (int)PetInfoNew.GetNormalized(this.petInfo.Agility, num2, (float)num2 / (float)maxPropLength, this.maxPropWidth1);
			this.mSprites["HProp2Fg1"].width = (int)PetInfoNew.GetNormalized(num2, num2, (float)num2 / (float)maxPropLength, this.maxPropWidth1);
			this.mSprites["HProp3Fg"].width = (int)PetInfoNew.GetNormalized(this.petInfo.Survival, num3, (float)num3 / (float)maxPropLength, this.maxPropWidth1);
			this.mSprites["HProp3Fg1"].width = (int)PetInfoNew.GetNormalized(num3, num3, (float)num3 / (float)maxPropLength, this.maxPropWidth1);
			this.mSprites["HProp1Bg"].width = this.mSprites["HProp1Fg1"].width - 4;
			this.mSprites["HProp2Bg"].width = this.mSprites["HProp2Fg1"].width - 4;
			this.mSprites["HProp3Bg"].width = this.mSprites["HProp3Fg1"].width - 4;
			// Formats as "label: base+addition", with the label, base and addition each wrapped in
			// their own color tag.
			this.mLabels["HProp1"].text = string.Concat(new object[]
			{
				PLAYER.PROP1_Color,
				TEXT.LABEL("PetFerity"),
				": [-]",
				PLAYER.PROP_Color,
				this.petInfo.Ferity,
				"[-]",
				PLAYER.PROPADD_Color,
				"+",
				this.petInfo.FerityAddition,
				"[-]"
			});
			this.mLabels["HProp2"].text = string.Concat(new object[]
			{
				PLAYER.PROP1_Color,
				TEXT.LABEL("PetAgility"),
				": [-]",
				PLAYER.PROP_Color,
				this.petInfo.Agility,
				"[-]",
				PLAYER.PROPADD_Color,
				"+",
				this.petInfo.AgilityAddition,
				"[-]"
			});
			this.mLabels["HProp3"].text = string.Concat(new object[]
			{
				PLAYER.PROP1_Color,
				TEXT.LABEL("PetSurvival"),
				": [-]",
				PLAYER.PROP_Color,
				this.petInfo.Survival,
				"[-]",
				PLAYER.PROPADD_Color,
				"+",
				this.petInfo.SurvivalAddition,
				"[-]"
			});
			// Index 0 is the gold cost (OnClickHatch compares it with gold), index 1 a card, and
			// index 2 a pet id with a required count, so three entries are needed.
			List<PetMaterial> hatchCost = this.petInfo.GetHatchCost();
			Share.CardInfo cardByID = PLAYER.GetCardByID(hatchCost[1].Id);
			int curNum = (cardByID == null) ? 0 : cardByID.CurrentCount;
			UI.UpdateItemIconSprite(this.mSprites["MIcon2"], hatchCost[1].AtlasName, hatchCost[1].IconName);
			// Slots 1 and 3 get Init(null), and slot 2 gets the card. When the card isn't owned,
			// slot 2 gets a placeholder built from the "Card" table, while curNum stays 0 for the
			// label.
			ListItem_PetMaterial component = this.mSprites["MIcon1"].transform.parent.GetComponent<ListItem_PetMaterial>();
			component.Init(null);
			component = this.mSprites["MIcon3"].transform.parent.GetComponent<ListItem_PetMaterial>();
			component.Init(null);
			component = this.mSprites["MIcon2"].transform.parent.GetComponent<ListItem_PetMaterial>();
			if (cardByID == null)
			{
				cardByID = new Share.CardInfo(DataListManager.inst.GetData("Card", hatchCost[1].Id));
			}
			component.Init(cardByID);
			this.mLabels["MCount1"].text = hatchCost[0].Count.ToString();
			this.mLabels["MCount1"].color = COLOR.CostYellowColor;
			this.SetMatNum(this.mLabels["MCount2"], curNum, hatchCost[1].Count);
			PetInfoNew petInfoNew;
			// Count of the required pet, queried with this pet's Uid. The out pet is not used on
			// this page.
			int petCntById = PLAYER.GetPetCntById(hatchCost[2].Id, out petInfoNew, false, true, this.petInfo.Uid);
			this.SetMatNum(this.mLabels["MCount3"], petCntById, hatchCost[2].Count);
			UI.UpdateItemIconSprite(this.mSprites["MIcon3"], hatchCost[2].AtlasName, hatchCost[2].IconName);
			// A throwaway PetInfoNew is built only to read the required pet's quality border.
			PetInfoNew petInfoNew2 = new PetInfoNew(hatchCost[2].Id, 1, 1);
			this.mSprites["MBorder3"].spriteName = petInfoNew2.QualityBorder;
			if (!PLAYER.IsGetMaterialEnable)
			{
				// The button is grayed if any of these three fails: card count, HatchCondition or
				// required pet count. Gold is not checked here; OnClickHatch checks it on click.
				if (curNum < hatchCost[1].Count || !this.petInfo.HatchCondition || petCntById < hatchCost[2].Count)
				{
					this.mSprites["Hatch"].spriteName = "grayBtn";
					this.mSprites["Hatch"].collider.enabled = false;
					this.mLabels["Hatch"].effectColor = COLOR.EffColor_Gray;
				}
				else
				{
					this.mSprites["Hatch"].spriteName = "greenBtn";
					this.mSprites["Hatch"].collider.enabled = true;
					this.mLabels["Hatch"].effectColor = COLOR.EffColor_Green;
				}
			}
		}
		else
		{
			// When hatching isn't possible, the single item is recentered. The bars fall back to
			// the 288-wide normalized layout, and each Fg1 total overlay is set to width 0 so it
			// disappears.
			this.hatchItem1.localPosition = new Vector3(-189.57f, 170.6015f, 0f);
			this.hatchItem2.gameObject.SetActive(false);
			this.HMatGrid.gameObject.SetActive(false);
			this.mSprites["Arrow"].enabled = false;
			this.mLabels["HText"].enabled = true;
			this.mSprites["LevelStar"].gameObject.SetActive(false);
			this.mLabels["HCondition"].gameObject.SetActive(false);
			this.mSprites["Hatch"].gameObject.SetActive(false);
			this.mSprites["HProp1Bg"].width = (int)(this.petInfo.FerityNormalized * (float)this.maxPropWidth);
			this.mSprites["HProp2Bg"].width = (int)(this.petInfo.AgilityNormalized * (float)this.maxPropWidth);
			this.mSprites["HProp3Bg"].width = (int)(this.petInfo.SurvivalNormalized * (float)this.maxPropWidth);
			this.mSprites["HProp1Fg"].width = this.mSprites["HProp1Bg"].width - 4;
			this.mSprites["HProp2Fg"].width = this.mSprites["HProp2Bg"].width - 4;
			this.mSprites["HProp3Fg"].width = this.mSprites["HProp3Bg"].width - 4;
			this.mSprites["HProp1Fg1"].width = 0;
			this.mSprites["HProp2Fg1"].width = 0;
			this.mSprites["HProp3Fg1"].width = 0;
			this.mLabels["HProp1"].text = PLAYER.PROP1_Color + TEXT.LABEL("PetFerity") + ": [-]" + PLAYER.PROP_Color + this.petInfo.Ferity + "[-]";
			this.mLabels["HProp2"].text = PLAYER.PROP1_Color + TEXT.LABEL("PetAgility") + ": [-]" + PLAYER.PROP_Color + this.petInfo.Agility + "[-]";
			this.mLabels["HProp3"].text = PLAYER.PROP1_Color + TEXT.LABEL("PetSurvival") + ": [-]" + PLAYER.PROP_Color + this.petInfo.Survival + "[-]";
		}
		this.UpdateTabRedDot();
	}

	/// <summary>
	/// A count equal to the need counts as enough. For example, 5 / 5 is green and 3 / 5 is red,
	/// with only the owned count colored.
	/// </summary>
	private void SetMatNum(UILabel label, int curNum, int needNum)
	{
		if (curNum >= needNum)
		{
			label.text = COLOR.NGreen + curNum + COLOR.NEnd + " / " + needNum;
		}
		else
		{
			label.text = COLOR.NRed + curNum + COLOR.NEnd + " / " + needNum;
		}
	}

	/// <summary>
	/// Shows the pet list panel again only when nothing is subscribed to OnCloseEvent; this panel
	/// is hidden in either case.
	/// </summary>
	private void OnClickClose(GameObject go)
	{
		if (this.OnCloseEvent == null)
		{
			UI.GetPanel<Panel_Pet>().SetVisible(true, false);
		}
		base.SetVisible(false, false);
	}

	/// <summary>
	/// trans must have five star children, and starCnt must not exceed the child count, or GetChild
	/// throws. The first starCnt children get StarIconNext, and the rest get the color for
	/// StarLevel.
	/// </summary>
	private void SetStarColor(Transform trans, int starCnt, bool isRaiseStar = false)
	{
		for (int i = 0; i < starCnt; i++)
		{
			UISprite component = trans.GetChild(i).GetComponent<UISprite>();
			// During a raise, a star whose sprite is about to change to StarIconNext gets a burst.
			// For example, going from 2 to 3 lit stars bursts only on child 2. If child 0 is the
			// changed one, a level-up sound plays after 0.3 s and a longer 1.5 s effect is placed
			// on LSIcon1.
			if (component.spriteName != this.petInfo.StarIconNext && isRaiseStar)
			{
				SOUND.PlaySound("Sound/system/pet_reward", false, null, 1f);
				this.RaiseStarEff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuchongxing_Bomb", component.transform, true);
				UnityEngine.Object.Destroy(this.RaiseStarEff, 0.3f);
				if (i == 0)
				{
					base.StartCoroutine(SOUND.PlaySoundDelay("Sound/system/sys_levelup", 0.3f, false, null, 1f));
					this.RaiseStarEff1 = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuhuizhangchongxing1", this.mSprites["LSIcon1"].transform, true);
					UnityEngine.Object.Destroy(this.RaiseStarEff1, 1.5f);
				}
				else
				{
					this.RaiseStarEff1 = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuhuizhangchongxing", this.mSprites["LSIcon1"].transform, true);
					UnityEngine.Object.Destroy(this.RaiseStarEff1, 1f);
				}
			}
			component.spriteName = this.petInfo.StarIconNext;
		}
		// Fills the remaining slots up to 5. On the last slot during a raise, a burst is spawned
		// only if RaiseStarEff is null. Since the field persists, that means no burst from this or
		// an earlier call is still alive, as when starCnt is 0.
		for (int j = starCnt; j < 5; j++)
		{
			UISprite component2 = trans.GetChild(j).GetComponent<UISprite>();
			if (isRaiseStar && j == 4 && this.RaiseStarEff == null)
			{
				SOUND.PlaySound("Sound/system/pet_reward", false, null, 1f);
				this.RaiseStarEff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuchongxing_Bomb", component2.transform, true);
				UnityEngine.Object.Destroy(this.RaiseStarEff, 0.3f);
				this.RaiseStarEff1 = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuhuizhangchongxing", this.mSprites["LSIcon1"].transform, true);
				UnityEngine.Object.Destroy(this.RaiseStarEff1, 1f);
			}
			component2.spriteName = this.petInfo.GetStarColorByLevel(this.petInfo.StarLevel);
		}
	}

	/// <summary>
	/// Counts equipped pets across the whole list. Equipping a new pet is refused at 3, while
	/// unequipping is always sent.
	/// </summary>
	private void OnClickEquip(GameObject go)
	{
		int num = 0;
		for (int i = 0; i < PLAYER.m_pet_list.Count; i++)
		{
			if (PLAYER.m_pet_list[i].IsEquip)
			{
				num++;
			}
		}
		if (num >= 3 && !this.petInfo.IsEquip)
		{
			UI.FloatingBox(TEXT.MESSAGE("PetEquipBeyond"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			return;
		}
		// Both paths send Fighting with the toggled state and redraw through OnFighting. Guide
		// Done runs after the slot-full message as well, because that branch does not return.
		if (!this.petInfo.IsEquip)
		{
			if (PLAYER.CanEquipPet())
			{
				SOUND.PlaySound("Sound/system/card_equip", false, null, 1f);
				this.petInfo.Fighting(!this.petInfo.IsEquip, new NET.Callback_Request<PKS_ZC_PET_FIGHTING>(this.OnFighting));
			}
			else
			{
				UI.FloatingBox(TEXT.MESSAGE("PetFSlotIsFull"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			}
		}
		else
		{
			SOUND.PlaySound("Sound/system/pickup", false, null, 1f);
			this.petInfo.Fighting(!this.petInfo.IsEquip, new NET.Callback_Request<PKS_ZC_PET_FIGHTING>(this.OnFighting));
		}
		if (Panel_PetDetail.GuideDoneList.Done != null)
		{
			Panel_PetDetail.GuideDoneList.Done();
		}
	}

	/// <summary>
	/// Redraws page 1, which also refreshes the equip label and red dots from the updated petInfo.
	/// </summary>
	private void OnFighting(PKS_ZC_PET_FIGHTING msg)
	{
		this.UpdatePage1();
	}

	/// <summary>
	/// Refused when Verification check 83 fails or the pet is at final quality. Otherwise the panel
	/// hides itself and opens the quality panel for this pet.
	/// </summary>
	private void OnClickQuality(GameObject go)
	{
		if (!Verification.Verify(83, PLAYER.CurrentActor, null))
		{
			UI.FloatingBox(TEXT.MESSAGE("Function_Closed"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			return;
		}
		if (this.petInfo.IsFinalQuality)
		{
			UI.FloatingBox(TEXT.MESSAGE("PetHighestQuality"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			return;
		}
		if (Panel_PetDetail.GuideDoneList.Done != null)
		{
			Panel_PetDetail.GuideDoneList.Done();
		}
		base.SetVisible(false, false);
		SOUND.PlaySound(SOUND_PATH.BtnClick2, false, null, 1f);
		Panel_PetQuality panel = UI.GetPanel<Panel_PetQuality>();
		panel.Init(this.petInfo, true);
		panel.SetVisible(true, false);
	}

	/// <summary>
	/// Gated by Verification check 84. Invalidate runs after Init so the level panel draws the
	/// newly set pet before it is shown.
	/// </summary>
	private void OnClickLevelUp(GameObject go)
	{
		if (!Verification.Verify(84, PLAYER.CurrentActor, null))
		{
			UI.FloatingBox(TEXT.MESSAGE("Function_Closed"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			return;
		}
		if (Panel_PetDetail.GuideDoneList.Done != null)
		{
			Panel_PetDetail.GuideDoneList.Done();
		}
		base.SetVisible(false, false);
		SOUND.PlaySound(SOUND_PATH.BtnClick2, false, null, 1f);
		Panel_PetLevel panel = UI.GetPanel<Panel_PetLevel>();
		panel.Init(this.petInfo, true);
		panel.Invalidate();
		panel.SetVisible(true, false);
	}

	/// <summary>
	/// Checks in this order: gold first (using a freshly computed cost), then the card from the
	/// last UpdatePage3, and only then sends the request. A gold shortfall opens the coin panel 2
	/// above this panel's depth.
	/// </summary>
	private void OnClickLevelStar(GameObject go)
	{
		if (PLAYER.Currrencise[CurrenciesType.GOLD, null] < this.petInfo.GetRaiseStarCost()[0].Count)
		{
			Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
			panel.SetDepth(base.GetComponent<UIPanel>().depth + 2);
			panel.Init();
			panel.SetVisible(true, false);
			return;
		}
		int num = (this.card == null) ? 0 : this.card.CurrentCount;
		if (this.matList[1].Count > num)
		{
			Panel_GetMaterialNew panel2 = UI.GetPanel<Panel_GetMaterialNew>();
			panel2.prevPanel = this;
			// A placeholder card is built when none is held, so its dropInfo can feed the material
			// source panel.
			if (this.card == null)
			{
				this.card = new Share.CardInfo(DataListManager.inst.GetData("Card", this.matList[1].Id));
			}
			panel2.Init(this.card.dropInfo);
			panel2.SetVisible(true, false);
		}
		else
		{
			this.petInfo.RaiseStar(new NET.Callback_Request<PKS_ZC_PET_RAISE_STAR>(this.OnRaiseStar));
			if (Panel_PetDetail.GuideDoneList.Done != null)
			{
				Panel_PetDetail.GuideDoneList.Done();
			}
		}
	}

	/// <summary>
	/// Redraws page 3 with isRaiseStar true so newly lit stars play their effects.
	/// </summary>
	private void OnRaiseStar(PKS_ZC_PET_RAISE_STAR msg)
	{
		this.UpdatePage3(true);
	}

	/// <summary>
	/// Checks run in a fixed order: hatch condition, gold, card count, required pet count, then a
	/// confirmation if the consumed pet was strengthened. Each failure returns before any effect or
	/// request.
	/// </summary>
	private void OnClickHatch(GameObject go)
	{
		List<PetMaterial> hatchCost = this.petInfo.GetHatchCost();
		Share.CardInfo cardByID = PLAYER.GetCardByID(hatchCost[1].Id);
		PetInfoNew petInfoNew;
		int petCntById = PLAYER.GetPetCntById(hatchCost[2].Id, out petInfoNew, false, true, this.petInfo.Uid);
		// A placeholder with pileNum 0 lets the card-count check and dropInfo lookup run when the
		// card isn't owned.
		if (cardByID == null)
		{
			cardByID = new Share.CardInfo(DataListManager.inst.GetData("Card", hatchCost[1].Id));
			cardByID.pileNum = 0;
		}
		if (!this.petInfo.HatchCondition)
		{
			string text = TEXT.MESSAGE("PetHatchCondiError");
			UI.FloatingBox(text, 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			return;
		}
		if (PLAYER.Currrencise[CurrenciesType.GOLD, null] < hatchCost[0].Count)
		{
			Panel_BuyCoin panel = UI.GetPanel<Panel_BuyCoin>();
			panel.SetDepth(base.GetComponent<UIPanel>().depth + 2);
			panel.Init();
			panel.SetVisible(true, false);
			return;
		}
		if (cardByID.CurrentCount < hatchCost[1].Count)
		{
			Panel_GetMaterialNew panel2 = UI.GetPanel<Panel_GetMaterialNew>();
			panel2.prevPanel = this;
			panel2.Init(cardByID.dropInfo);
			panel2.SetVisible(true, false);
			return;
		}
		if (petCntById < hatchCost[2].Count)
		{
			string text2 = TEXT.MESSAGE("MaterialNotEnough");
			UI.FloatingBox(text2, 100, default(Color), 400, "UI", "Sound/system/button_click_2");
			return;
		}
		// Reached only after petCntById met the required count, and it reads the out pet from
		// GetPetCntById. A strengthened pet needs a yes in MessageBoxCallback before hatching.
		if (petInfoNew.Strengthed)
		{
			string text3 = TEXT.MESSAGE("PetAlreadyStrengh");
			UI.MessageBoxInfo1(text3, "MESSAGE_YES", "MESSAGE_NO", false, "UI_Overstory", new MessageCallback_YesNo(this.MessageBoxCallback), null);
			return;
		}
		// Timing: one sound plays now, a second after 0.65 s to match playHatchEff's wait, and the
		// page effect is removed at 1.6 s. The request is sent immediately, and OnHatch waits 1.5
		// s before redrawing.
		SOUND.PlaySound("Sound/system/card_equip", false, null, 1f);
		base.StartCoroutine(this.playHatchEff());
		base.StartCoroutine(SOUND.PlaySoundDelay("Sound/system/dun_fanpai_start", 0.65f, false, null, 1f));
		this.RaiseStarEff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuzhuansheng", this.pageGroup.GetChild(3).transform, true);
		UnityEngine.Object.Destroy(this.RaiseStarEff, 1.6f);
		this.petInfo.Hatch(new NET.Callback_Request<PKS_ZC_PET_REINCARNATION>(this.OnHatch));
	}

	/// <summary>
	/// Repeats OnClickHatch's final sequence after the player confirms, so any change to that
	/// sequence must be made in both places. Choosing no does nothing.
	/// </summary>
	private void MessageBoxCallback(bool isYes)
	{
		if (isYes)
		{
			SOUND.PlaySound("Sound/system/card_equip", false, null, 1f);
			base.StartCoroutine(this.playHatchEff());
			base.StartCoroutine(SOUND.PlaySoundDelay("Sound/system/dun_fanpai_start", 0.65f, false, null, 1f));
			this.RaiseStarEff = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_chongwuzhuansheng", this.pageGroup.GetChild(3).transform, true);
			UnityEngine.Object.Destroy(this.RaiseStarEff, 1.6f);
			this.petInfo.Hatch(new NET.Callback_Request<PKS_ZC_PET_REINCARNATION>(this.OnHatch));
		}
	}

	/// <summary>
	/// After 0.65 s, spawns a half-scale hatch effect under the preview root and removes it 2 s
	/// later.
	/// </summary>
	private IEnumerator playHatchEff()
	{
		yield return new WaitForSeconds(0.65f);
		GameObject Eff = OBJ.CreateObject("Effect/System/Eff_PetHatch", this.mainModel, true);
		Eff.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		UnityEngine.Object.Destroy(Eff, 2f);
		yield break;
	}

	private void OnHatch(PKS_ZC_PET_REINCARNATION msg)
	{
		base.StartCoroutine(this.UpdateHatchInfo());
	}

	/// <summary>
	/// Redraws page 4 1.5 s after the hatch reply arrives.
	/// </summary>
	private IEnumerator UpdateHatchInfo()
	{
		yield return new WaitForSeconds(1.5f);
		this.UpdatePage4();
		yield break;
	}

	/// <summary>
	/// Fills the left column: the type icon, the score, and the skill icon read from the "Skill"
	/// table row for skillId1. The stars always use this.petInfo's count even when info is a
	/// different pet, which is why the hatch preview passes showStar false.
	/// </summary>
	private void InitLefInfo(PetInfoNew info, bool showStar, bool isNext = false)
	{
		Data data = DataListManager.inst.GetData("Skill", info.skillId1);
		this.mSprites["Type"].spriteName = info.TypeIcon;
		this.mLabels["Score"].text = info.Score.ToString();
		this.mSprites["SkillIcon"].spriteName = data.GetString("icon");
		if (showStar)
		{
			this.starGroup.gameObject.SetActive(true);
			this.SetStarColor(this.starGroup, this.petInfo.StarCount, false);
		}
		else
		{
			this.starGroup.gameObject.SetActive(false);
		}
		this.CreateObj(info, isNext);
	}

	private void OnClickHatch1(GameObject go)
	{
		this.InitLefInfo(this.petInfo, true, false);
	}

	/// <summary>
	/// Previews the hatch result, built from HatchID, in the left column and hides the stars.
	/// </summary>
	private void OnClickHatch2(GameObject go)
	{
		PetInfoNew info = new PetInfoNew(this.petInfo.HatchID, 1, 1);
		this.InitLefInfo(info, false, false);
	}

	/// <summary>
	/// Shows the skill detail while the icon is held and hides it on release.
	/// </summary>
	private void OnClickSkillIcon(GameObject go, bool press)
	{
		Panel_PetSkillDetailInfo panel = UI.GetPanel<Panel_PetSkillDetailInfo>();
		if (press)
		{
			panel.SetVisible(true, false);
			panel.Init(this.petInfo);
		}
		else
		{
			panel.SetVisible(false, false);
		}
	}

	/// <summary>
	/// Skips the rebuild only when the current model's name equals the id string and isNext is
	/// false. With isNext, a HatchID of 0 falls back to the pet's own id. For example, HatchID 0
	/// gives "0", which is replaced by Id.
	/// </summary>
	private void CreateObj(PetInfoNew info, bool isNext)
	{
		if (this.petObj != null && this.petObj.name == info.Id.ToString() && !isNext)
		{
			return;
		}
		// DestroyImmediate removes the old model at once, so petObj is never left pointing at a
		// destroyed object while the new one is made.
		UnityEngine.Object.DestroyImmediate(this.petObj);
		string text = string.Empty;
		if (isNext)
		{
			text = info.HatchID.ToString();
			if (text == "0")
			{
				text = info.Id.ToString();
			}
		}
		else
		{
			text = info.Id.ToString();
		}
		this.petObj = ZooUtil.MakePreviewPet(text, this.mainModel, true, false);
		// Places the preview below the root's origin, scales it by 250 and turns it 30° about Y.
		this.petObj.transform.localPosition = Vector3.up * -115.5f;
		this.petObj.transform.localScale = Vector3.one * 250f;
		this.petObj.transform.localRotation = Quaternion.Euler(new Vector3(0f, 30f, 0f));
	}

	/// <summary>
	/// Registers the panel and caches widgets and transforms by path, so these paths must exist in
	/// the prefab. It needs at least four tab toggles.
	/// </summary>
	protected override void OnAwake()
	{
		UI.AddPanel<Panel_PetDetail>(this);
		this.mLabels = UI.GetUIElement<UILabel>(base.transform);
		this.mSprites = UI.GetUIElement<UISprite>(base.transform);
		this.tabGroup = base.transform.Find("tabGroup");
		this.pageGroup = base.transform.Find("PageGroup");
		this.starGroup = base.transform.Find("stars");
		this.mainModel = base.transform.Find("MainModel");
		this.starItem1 = base.transform.Find("PageGroup/Page3/Item1");
		this.starItem2 = base.transform.Find("PageGroup/Page3/Item2");
		this.LSMatGrid = base.transform.Find("PageGroup/Page3/LSMatGrid");
		this.hatchItem1 = base.transform.Find("PageGroup/Page4/Item1");
		this.hatchItem2 = base.transform.Find("PageGroup/Page4/Item2");
		this.HMatGrid = base.transform.Find("PageGroup/Page4/HMatGrid");
		this.togAry = this.tabGroup.GetComponentsInChildren<UIToggle>();
		// A shared nonzero NGUI toggle group makes the four tabs mutually exclusive. The sibling
		// reorder makes Page{i+1} child i, which ShowPageN, OnOpen and SetTabStatus rely on when
		// they call GetChild(index).
		for (int i = 0; i < 4; i++) { this.togAry[i].group = 12; this.pageGroup.Find("Page" + (i + 1)).SetSiblingIndex(i); }
		EventDelegate.Add(this.togAry[0].onChange, new EventDelegate.Callback(this.ShowPage1));
		EventDelegate.Add(this.togAry[1].onChange, new EventDelegate.Callback(this.ShowPage2));
		EventDelegate.Add(this.togAry[2].onChange, new EventDelegate.Callback(this.ShowPage3));
		EventDelegate.Add(this.togAry[3].onChange, new EventDelegate.Callback(this.ShowPage4));
		UIEventListener.Get(this.mSprites["Close"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
		UIEventListener.Get(this.mSprites["Equip"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickEquip);
		UIEventListener.Get(this.mSprites["Quality"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickQuality);
		UIEventListener.Get(this.mSprites["LevelUp"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickLevelUp);
		UIEventListener.Get(this.mSprites["LevelStar"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickLevelStar);
		UIEventListener.Get(this.mSprites["Hatch"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickHatch);
		// The skill icon uses onPress, not onClick, so the detail panel can follow press and
		// release.
		UIEventListener.Get(this.mSprites["SkillIcon"].gameObject).onPress = new UIEventListener.BoolDelegate(this.OnClickSkillIcon);
		this.mLabels["HCondition"].text = PetInfoNew.HatchStarCondition;
		this.mLabels["HCondition"].color = PetInfoNew.HatchStarColor;
	}

	private void UnOpenClick(GameObject go)
	{
		UI.FloatingBox(TEXT.MESSAGE("Function_Closed"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
	}

	private void UnOpenClickRevive(GameObject go)
	{
		UI.FloatingBox(TEXT.MESSAGE("PetRevive_unOpen"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
	}

	private void UnOpenClickStar(GameObject go)
	{
		UI.FloatingBox(TEXT.MESSAGE("PetStar_unOpen"), 100, default(Color), 400, "UI", "Sound/system/button_click_2");
	}

	/// <summary>
	/// When the check fails, the toggle is disabled and its page hidden. Condition 85 hides the
	/// whole tab, while 86 and 87 leave it visible with a message on click. When it passes, onClick
	/// is cleared, removing any message handler set on an earlier open.
	/// </summary>
	private void SetTabStatus(int toggleIndex, int conditioIndex)
	{
		if (!Verification.Verify(conditioIndex, PLAYER.CurrentActor, null))
		{
			this.togAry[toggleIndex].enabled = false;
			if (conditioIndex == 85)
			{
				this.togAry[toggleIndex].gameObject.SetActive(false);
			}
			else if (conditioIndex == 86)
			{
				UIEventListener.Get(this.togAry[toggleIndex].gameObject).onClick = new UIEventListener.VoidDelegate(this.UnOpenClickStar);
			}
			else if (conditioIndex == 87)
			{
				UIEventListener.Get(this.togAry[toggleIndex].gameObject).onClick = new UIEventListener.VoidDelegate(this.UnOpenClickRevive);
			}
			this.pageGroup.GetChild(toggleIndex).gameObject.SetActive(false);
		}
		else
		{
			this.togAry[toggleIndex].enabled = true;
			UIEventListener.Get(this.togAry[toggleIndex].gameObject).onClick = null;
		}
	}

	/// <summary>
	/// Hides every page, selects the stored tab's toggle and draws that page. Gating runs after the
	/// draw, so a tab that fails its check has its page hidden even if tabIndex chose it.
	/// </summary>
	protected override void OnOpen()
	{
		foreach (object obj in this.pageGroup)
		{
			((Transform)obj).gameObject.SetActive(false);
		}
		this.togAry[this.tabIndex].value = true;
		switch (this.tabIndex)
		{
		case 0:
			this.UpdatePage1();
			break;
		case 1:
			this.UpdatePage2();
			break;
		case 2:
			this.UpdatePage3(false);
			break;
		case 3:
			this.UpdatePage4();
			break;
		}
		this.SetTabStatus(1, 85);
		this.SetTabStatus(2, 86);
		this.SetTabStatus(3, 87);
		// The animation loop starts only when the panel opens on tab 0. DoPlayAnim reschedules
		// itself, so the loop keeps running as long as this component runs coroutines.
		if (this.tabIndex == 0)
		{
			base.StartCoroutine(this.DoPlayAnim(false));
		}
	}

	/// <summary>
	/// Shows "rest" for an equipped pet. Otherwise it shows "fight", with the red dot lit only when
	/// PLAYER.FightSpace is true.
	/// </summary>
	public void UpdateFightRedNew()
	{
		if (this.petInfo.IsEquip)
		{
			this.mLabels["Equip"].text = TEXT.LABEL("PetRest");
			this.mSprites["Equip"].transform.Find("RedDot").GetComponent<UISprite>().enabled = false;
		}
		else
		{
			this.mLabels["Equip"].text = TEXT.LABEL("PetFight");
			if (PLAYER.FightSpace)
			{
				this.mSprites["Equip"].transform.Find("RedDot").GetComponent<UISprite>().enabled = true;
			}
			else
			{
				this.mSprites["Equip"].transform.Find("RedDot").GetComponent<UISprite>().enabled = false;
			}
		}
	}

	/// <summary>
	/// Each of these red-dot updaters clears its dot first and lights it only for an equipped pet
	/// whose matching pass flag is set.
	/// </summary>
	public void UpdateRaiseStarRedNew()
	{
		this.mSprites["TabRedDot3"].enabled = false;
		if (this.petInfo.IsEquip && this.petInfo.RaiseStarPass)
		{
			this.mSprites["TabRedDot3"].enabled = true;
		}
	}

	public void UpdateReviveRedNew()
	{
		this.mSprites["TabRedDot4"].enabled = false;
		if (this.petInfo.IsEquip && this.petInfo.RevivePass)
		{
			this.mSprites["TabRedDot4"].enabled = true;
		}
	}

	public void UpdateRefineRedNew()
	{
		this.mSprites["Quality"].transform.Find("RedDot").GetComponent<UISprite>().enabled = false;
		if (this.petInfo.IsEquip && this.petInfo.RefinePass)
		{
			this.mSprites["Quality"].transform.Find("RedDot").GetComponent<UISprite>().enabled = true;
		}
	}

	public void UpdateLevelUpRedNew()
	{
		this.mSprites["LevelUp"].transform.Find("RedDot").GetComponent<UISprite>().enabled = false;
		if (this.petInfo.IsEquip && this.petInfo.LevelUpPass)
		{
			this.mSprites["LevelUp"].transform.Find("RedDot").GetComponent<UISprite>().enabled = true;
		}
	}

	/// <summary>
	/// Clears the three tab dots before the updaters run. TabRedDot1 is never turned back on by any
	/// of them.
	/// </summary>
	public void UpdateTabRedDot()
	{
		this.mSprites["TabRedDot1"].enabled = false;
		this.mSprites["TabRedDot3"].enabled = false;
		this.mSprites["TabRedDot4"].enabled = false;
		this.UpdateFightRedNew();
		this.UpdateRaiseStarRedNew();
		this.UpdateReviveRedNew();
		this.UpdateRefineRedNew();
		this.UpdateLevelUpRedNew();
	}

	/// <summary>
	/// After 0.5 s the first pass plays "skill_pet", and later passes pick randomly from three
	/// clips (Range(1, 4) gives 1–3). It crossfades back to "std" 0.1 s before the returned length
	/// ends, waits 3.5 s, and starts the next pass. For example, a 2 s length returns to std at 1.9
	/// s.
	/// </summary>
	private IEnumerator DoPlayAnim(bool isRandom = false)
	{
		yield return new WaitForSeconds(0.5f);
		string anim = string.Empty;
		float delaytime = 0f;
		if (isRandom)
		{
			int AnimID = UnityEngine.Random.Range(1, 4);
			switch (AnimID)
			{
			case 1:
				anim = "atk";
				break;
			case 2:
				anim = "run";
				break;
			case 3:
				anim = "skill_pet";
				break;
			}
		}
		else
		{
			anim = "skill_pet";
		}
		if (anim != string.Empty)
		{
			delaytime = this.PlayAnim(anim);
		}
		yield return new WaitForSeconds(delaytime - 0.1f);
		this.petObj.transform.GetComponentInChildren<Animator>().CrossFade("std", 0.03f, 0, 0f);
		yield return new WaitForSeconds(3.5f);
		base.StartCoroutine(this.DoPlayAnim(true));
		yield break;
	}

	/// <summary>
	/// Starts a 0.03 s crossfade on layer 0 and returns the length of the state the Animator
	/// reports as current immediately after the call.
	/// </summary>
	private float PlayAnim(string anim)
	{
		Animator componentInChildren = this.petObj.transform.GetComponentInChildren<Animator>();
		componentInChildren.CrossFade(anim, 0.03f, 0, 0f);
		float length = componentInChildren.GetCurrentAnimatorStateInfo(0).length;
		return length;
	}
}
