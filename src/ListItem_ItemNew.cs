/*
 * Drives one list cell that shows a card item, a pet or a resource count, using labels and sprites
 * that Awake looks up from the cell's hierarchy. One of the three Init overloads fills the cell.
 * The pet and resource overloads also set the isPet or isResource flag, which OnValueChage reads
 * when the toggle turns on to choose which detail panel opens and on which side of the cell. A
 * card that needs unlocking gets a lock sprite, which CheckUnlock sets up and Update drains each
 * frame against RefreshTimer's synced time. Quality frames, star and jewel badges are spawned as
 * child objects, and Reset returns the flags and widgets to defaults so the cell can be filled
 * again.
 */
using System;
using System.Collections.Generic;
using Share;
using UnityEngine;

public class ListItem_ItemNew : MonoBehaviour
{
	/// <summary>
	/// Labels returned by UI.GetUIElement in Awake. Every key used below, such as "Count", "Level"
	/// or "ResCount", must exist, because the Dictionary indexer throws KeyNotFoundException on a
	/// missing key.
	/// </summary>
	protected Dictionary<string, UILabel> mLabels;

	/// <summary>
	/// Sprites gathered the same way as mLabels, so every key used below must exist here too.
	/// </summary>
	protected Dictionary<string, UISprite> mSprites;

	/// <summary>
	/// Card shown by Init(CardInfo). Null marks an empty slot, and Reset sets it back to null.
	/// </summary>
	public CardInfo mCardInfo;

	public PetInfo mPetInfo;

	/// <summary>
	/// Init(CardInfo) reads this but never sets it, so the caller must set it first. It decides the
	/// count text, drag support, the lock timer in Update and the side the popup opens on. The pet
	/// and resource overloads force it to false.
	/// </summary>
	public bool inPackage;

	private bool showDetailBtns;

	private UIToggle myTog;

	protected Camera uicamera;

	/// <summary>
	/// Set only by Init(int, int, bool) and cleared by Reset. OnValueChage tests it before isPet,
	/// so it wins if both are set.
	/// </summary>
	protected bool isResource;

	protected bool isPet;

	public int resID;

	/// <summary>
	/// When false, the refine, star and jewel checks skip the PLAYER unlock tests, and Init hides
	/// the red dot.
	/// </summary>
	private bool checkUnlock;

	/// <summary>
	/// When true, selecting the cell opens Panel_ChrismasGift instead of the positioned detail
	/// panels.
	/// </summary>
	public bool ChristmasGiftMode;

	public CardInfo CardInfo
	{
		get
		{
			return this.mCardInfo;
		}
	}

	/// <summary>
	/// Shows the lock sprite only for a card with NeedUnlock and a nonzero uid. Once the synced
	/// time reaches TotalUnlockTime, the sprite stays enabled with its click handler but drops to
	/// 0.01 alpha, so it is almost invisible.
	/// </summary>
	private void CheckUnlock()
	{
		if (this.mCardInfo == null)
		{
			this.mSprites["Unlock"].enabled = false;
		}
		else
		{
			if (this.mCardInfo.NeedUnlock && this.mCardInfo.uid > 0uL)
			{
				// The handler is assigned with "=", not added, so calling Init again on the same
				// cell does not stack click handlers.
				UIEventListener.Get(this.mSprites["Unlock"].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnLockClick);
				DateTime syncTime = Singleton<RefreshTimer>.inst.GetSyncTime();
				DateTime totalUnlockTime = this.mCardInfo.TotalUnlockTime;
				this.mSprites["Unlock"].enabled = true;
				if (syncTime >= totalUnlockTime)
				{
					this.mSprites["Unlock"].alpha = 0.01f;
					return;
				}
				this.mSprites["Unlock"].alpha = 1f;
				return;
			}
			else
			{
				this.mSprites["Unlock"].enabled = false;
			}
		}
	}

	/// <summary>
	/// Opens Panel_ItemUnlock next to the cell, using the same placement rule as OnValueChage.
	/// </summary>
	private void OnLockClick(GameObject obj)
	{
		Panel_ItemUnlock panel = UI.GetPanel<Panel_ItemUnlock>();
		panel.SetVisible(true, false);
		// This is the cell's screen point minus the screen's centre in pixels. The sign of each
		// part shows which half of the screen the cell sits in. Example: a 1920x1080 screen
		// subtracts (960, 540).
		Vector2 vector = this.uicamera.WorldToScreenPoint(base.transform.position) - new Vector3((float)Screen.width * 0.5f, (float)Screen.height * 0.5f, 0f);
		int num = 0;
		if (this.inPackage)
		{
			// In the package, cells whose local x is over 238 open to the left (-1) and the others
			// open to the right. Outside the package, the popup opens toward the screen half
			// opposite the cell.
			num = ((base.transform.localPosition.x > 238f) ? -1 : 1);
		}
		else
		{
			num = ((vector.x < 0f) ? 1 : -1);
		}
		// A cell at or below the screen centre (y <= 0) opens upward (+1), and a higher cell opens
		// downward.
		int num2 = (vector.y <= 0f) ? 1 : -1;
		// The localPosition terms cancel, so this is the signed half-size of Bg. Example: a
		// 120x100 Bg in the lower-left gives (60, 50, 0).
		Vector3 vector2 = base.transform.localPosition + new Vector3((float)num * ((float)this.mSprites["Bg"].width * 0.5f), (float)num2 * ((float)this.mSprites["Bg"].height * 0.5f), 0f) - base.transform.localPosition;
		// TransformVector turns the local offset into world space, so the cell's scale and
		// rotation are applied before it is added to the world position.
		Vector3 direction = base.transform.TransformVector(vector2);
		panel.transform.position = base.transform.position + direction;
		NGUITools.FindInParents<IPanel>(base.gameObject);
		// The unit direction goes to the panel, so (60, 50) arrives as about (0.77, 0.64).
		panel.Init(this.mCardInfo, vector2.normalized);
	}

	/// <summary>
	/// Runs only for package cells whose lock is shown. fillAmount is the remaining seconds over
	/// LockSec. Example: LockSec 600 with 150 s left gives 0.25. When time is up, the sprite is
	/// faded to 0.01 alpha instead of being disabled, so the check repeats every frame.
	/// </summary>
	private void Update()
	{
		if (this.inPackage && this.mSprites["Unlock"].enabled)
		{
			DateTime syncTime = Singleton<RefreshTimer>.inst.GetSyncTime();
			DateTime totalUnlockTime = this.mCardInfo.TotalUnlockTime;
			if (syncTime >= totalUnlockTime)
			{
				this.mSprites["Unlock"].alpha = 0.01f;
				return;
			}
			TimeSpan timeSpan = totalUnlockTime - syncTime;
			float num = (float)timeSpan.TotalSeconds / this.mCardInfo.LockSec;
			this.mSprites["Unlock"].fillAmount = num;
		}
	}

	/// <summary>
	/// Fills the cell from a card. A null card gives an empty, unclickable slot with a "white"
	/// border. CheckUnlock runs first, after checkUnlock is stored, so the lock sprite matches the
	/// new card before the other widgets are set.
	/// </summary>
	public void Init(CardInfo cardInfo, bool showArrow = false, bool showDetailBtns = true, bool checkUnlock = true)
	{
		this.checkUnlock = checkUnlock;
		this.mCardInfo = cardInfo;
		this.CheckUnlock();
		this.showDetailBtns = showDetailBtns;
		// These badges start hidden and only the branches below turn them back on, so a reused
		// cell does not keep an earlier card's marks.
		this.mLabels["RefineLevel"].enabled = false;
		this.mSprites["Event"].enabled = false;
		this.mSprites["Star"].enabled = false;
		this.mSprites["Jewel"].enabled = false;
		bool checkUnlock2;
		if (this.mCardInfo != null)
		{
			this.mLabels["Count"].text = this.mCardInfo.CurrentCount.ToString();
			UI.UpdateItemIconSprite(this.mSprites["Icon"], this.mCardInfo.AtlasName, this.mCardInfo.IconName);
			// Type 1 cards show an equipped marker taken from the card's own atlas instead of a
			// count. Other cards show a count unless they stack to only one.
			if (this.mCardInfo.Type == 1)
			{
				this.mLabels["Count"].text = string.Empty;
				UI.UpdateItemIconSprite(this.mSprites["Equip"], this.mCardInfo.AtlasName, "isEquip");
				this.mSprites["Equip"].enabled = this.mCardInfo.IsEquipped;
			}
			else
			{
				this.mSprites["Equip"].enabled = false;
				if (this.mCardInfo.pileMaxNum == 1)
				{
					this.mLabels["Count"].text = string.Empty;
				}
			}
			if (this.mCardInfo.LevelDesc != string.Empty)
			{
				this.mLabels["Level"].text = this.mCardInfo.LevelDesc;
			}
			else
			{
				this.mLabels["Level"].text = string.Empty;
			}
			// The red dot needs checkUnlock to be true and one of three cases: an openable box
			// inside the package, an equip reel, or an equipped card that PLAYER.CheckEquipEvent
			// accepts.
			this.mSprites["Event"].enabled = (checkUnlock && ((this.mCardInfo.IsBox && this.mCardInfo.CanOpenBox && this.inPackage) || this.mCardInfo.IsEquipReel || (this.mCardInfo.IsEquipped && PLAYER.CheckEquipEvent(this.mCardInfo))));
			if (showArrow)
			{
				this.mSprites["Arrow"].enabled = true;
			}
			else
			{
				this.mSprites["Arrow"].enabled = false;
			}
			// With checkUnlock false, the refine label skips the player test. An equipped type 4
			// card with RefineLevel 3 shows "+3". Level 0 shows nothing.
			checkUnlock2 = (!checkUnlock || PLAYER.CheckRefineUnlock());
			if (checkUnlock2 && this.mCardInfo.IsEquipped && this.mCardInfo.Type == 4 && this.mCardInfo.RefineLevel >= 1)
			{
				this.mLabels["RefineLevel"].enabled = true;
				this.mLabels["RefineLevel"].text = "+" + this.mCardInfo.RefineLevel;
			}
		}
		else
		{
			// Disabling the collider stops an empty slot from being selected. Reset and the other
			// Init overloads turn it back on.
			base.transform.collider.enabled = false;
			this.mSprites["Arrow"].enabled = false;
		}
		this.UpdateBorder(this.mCardInfo);
		if (!this.inPackage)
		{
			this.mLabels["Count"].text = string.Empty;
			// DestroyImmediate removes the drag forwarder at once, so this cell no longer scrolls
			// its parent view. EnableDrag adds one back.
			UnityEngine.Object.DestroyImmediate(base.GetComponent<UIDragScrollView>());
			if (this.mCardInfo != null && this.mCardInfo.Type == 4 && this.mCardInfo.IsEquipped)
			{
				this.CheckItemOnEquip();
				// Only equipped type 4 cards with Quality above 3 get an effect. ItemType below 10
				// uses the frame effects and higher types use the badge effects. Quality 8 and any
				// value above 8 share the red variant, so Quality 9 takes the default branch.
				if (this.mCardInfo.Quality > 3 && this.mCardInfo.ItemType < 10)
				{
					GameObject gameObject = null;
					switch (this.mCardInfo.Quality)
					{
					case 4:
						gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_zi", base.transform, true);
						break;
					case 5:
						gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_cheng", base.transform, true);
						break;
					case 6:
						gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_jin", base.transform, true);
						break;
					case 7:
						gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_fen", base.transform, true);
						break;
					case 8:
						gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_hong", base.transform, true);
						break;
					default:
						gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_hong", base.transform, true);
						break;
					}
					UIAdapterUtil.SetParticleEffectAdapter(gameObject);
				}
				else if (this.mCardInfo.Quality > 3)
				{
					GameObject gameObject2 = null;
					switch (this.mCardInfo.Quality)
					{
					case 4:
						gameObject2 = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_bagde_zi", base.transform, true);
						break;
					case 5:
						gameObject2 = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_bagde_cheng", base.transform, true);
						break;
					case 6:
						gameObject2 = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_bagde_jin", base.transform, true);
						break;
					case 7:
						gameObject2 = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_bagde_fen", base.transform, true);
						break;
					case 8:
						gameObject2 = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_badge_hong", base.transform, true);
						break;
					default:
						gameObject2 = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_badge_hong", base.transform, true);
						break;
					}
					UIAdapterUtil.SetParticleEffectAdapter(gameObject2);
				}
			}
		}
	}

	/// <summary>
	/// Adds one quality effect for either the card or the pet, chosen by the isPet parameter and
	/// not by the field of the same name. Pets with SubType 3 get frame effects and other pets get
	/// badge effects. Quality 3 or below adds nothing.
	/// </summary>
	public void setEff(bool isPet, string layer = "UI")
	{
		GameObject gameObject = null;
		if (!isPet && this.mCardInfo != null && this.mCardInfo.Quality > 3)
		{
			switch (this.mCardInfo.Quality)
			{
			case 4:
				gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_zi", base.transform, true);
				break;
			case 5:
				gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_cheng", base.transform, true);
				break;
			case 6:
				gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_jin", base.transform, true);
				break;
			case 7:
				gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_fen", base.transform, true);
				break;
			case 8:
				gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_hong", base.transform, true);
				break;
			default:
				gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_hong", base.transform, true);
				break;
			}
		}
		else if (isPet && this.mPetInfo != null && this.mPetInfo.Quality > 3)
		{
			if (this.mPetInfo.SubType == 3)
			{
				switch (this.mPetInfo.Quality)
				{
				case 4:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_zi", base.transform, true);
					break;
				case 5:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_cheng", base.transform, true);
					break;
				case 6:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_jin", base.transform, true);
					break;
				case 7:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_fen", base.transform, true);
					break;
				case 8:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_hong", base.transform, true);
					break;
				default:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_kuang_hong", base.transform, true);
					break;
				}
			}
			else
			{
				switch (this.mPetInfo.Quality)
				{
				case 4:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_bagde_zi", base.transform, true);
					break;
				case 5:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_bagde_cheng", base.transform, true);
					break;
				case 6:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_bagde_jin", base.transform, true);
					break;
				case 7:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_bagde_fen", base.transform, true);
					break;
				case 8:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_badge_hong", base.transform, true);
					break;
				default:
					gameObject = OBJ.CreateObject("Effect/New_Effect/effect/xitong/eff_ui/eff_ui_kuang/eff_ui_badge_hong", base.transform, true);
					break;
				}
			}
		}
		// Effects start on the UI layer. Any other layer name moves the effect and all its
		// children to that layer with ChangeLayersRecursively.
		if (gameObject != null && layer != "UI")
		{
			ZooUtil.ChangeLayersRecursively(gameObject.transform, LayerMask.NameToLayer(layer));
		}
		UIAdapterUtil.SetParticleEffectAdapter(gameObject);
	}

	/// <summary>
	/// Shows a pet. Every direct child must carry a UIWidget, or the loop throws
	/// NullReferenceException. After hiding them all, it turns back on only the pieces a pet needs,
	/// and the count label only when count is above zero.
	/// </summary>
	public void Init(PetInfo petInfo, int count = 0)
	{
		this.mPetInfo = petInfo;
		foreach (Transform child in base.transform)
		{
			child.GetComponent<UIWidget>().enabled = false;
		}
		this.mSprites["Highlight"].enabled = true;
		this.mSprites["Border"].enabled = true;
		base.transform.collider.enabled = true;
		if (count > 0)
		{
			this.mLabels["Count"].enabled = true;
			this.mLabels["Count"].text = count.ToString();
		}
		if (petInfo != null)
		{
			this.mSprites["Icon"].enabled = true;
			UI.UpdateItemIconSprite(this.mSprites["Icon"], petInfo.AtlasName, petInfo.IconName);
		}
		this.UpdateBorder(this.mPetInfo);
		// SubType 3 pets keep the Bg sprite. Other pets instead get a 110x110 border drawn at
		// depth 7.
		if (petInfo != null && petInfo.SubType == 3)
		{
			this.mSprites["Icon"].SetDimensions(110, 110);
			this.mSprites["Bg"].enabled = true;
		}
		else
		{
			this.mSprites["Icon"].SetDimensions(110, 110);
			this.mSprites["Border"].SetDimensions(110, 110);
			this.mSprites["Border"].depth = 7;
		}
		// Forcing these flags makes a later selection open the pet preview instead of an item
		// panel.
		this.inPackage = false;
		this.isPet = true;
	}

	/// <summary>
	/// Shows a resource amount, with the same every-child-has-a-UIWidget rule as the pet overload.
	/// resID 1 shows only the EXP label. IDs 3, 14 and 4 use fixed ResIcon sprites at 86x86, IDs 36
	/// to 38 use them at 55x55, and any other ID loads its icon from the Coin atlas lookups.
	/// </summary>
	public void Init(int resID, int count, bool showCnt = true)
	{
		this.resID = resID;
		foreach (Transform child in base.transform)
		{
			child.GetComponent<UIWidget>().enabled = false;
		}
		this.mSprites["Bg"].enabled = true;
		this.mSprites["Highlight"].enabled = true;
		this.mSprites["Border"].enabled = true;
		this.mSprites["ResIcon"].enabled = true;
		this.mLabels["ResCount"].enabled = true;
		if (!showCnt)
		{
			this.mLabels["ResCount"].text = string.Empty;
		}
		else
		{
			this.mLabels["ResCount"].text = count.ToString();
		}
		base.transform.collider.enabled = true;
		if (resID == 1)
		{
			this.mLabels["EXP"].enabled = true;
			this.mSprites["Icon"].enabled = false;
			this.mSprites["ResIcon"].enabled = false;
		}
		else if (resID == 3)
		{
			this.mSprites["ResIcon"].spriteName = "scoin";
			this.mSprites["ResIcon"].SetDimensions(86, 86);
		}
		else if (resID == 14)
		{
			this.mSprites["ResIcon"].spriteName = "sfashcoin";
			this.mSprites["ResIcon"].SetDimensions(86, 86);
		}
		else if (resID == 4)
		{
			this.mSprites["ResIcon"].spriteName = "DiamondReward";
			this.mSprites["ResIcon"].SetDimensions(86, 86);
		}
		else if (resID == 38)
		{
			this.mSprites["ResIcon"].spriteName = "M007";
			this.mSprites["ResIcon"].SetDimensions(55, 55);
		}
		else if (resID == 36)
		{
			this.mSprites["ResIcon"].spriteName = "M005";
			this.mSprites["ResIcon"].SetDimensions(55, 55);
		}
		else if (resID == 37)
		{
			this.mSprites["ResIcon"].spriteName = "reward_37";
			this.mSprites["ResIcon"].SetDimensions(55, 55);
		}
		else
		{
			this.mLabels["EXP"].enabled = false;
			this.mSprites["Icon"].enabled = true;
			UI.UpdateItemIconSprite(this.mSprites["Icon"], Coin.QueryCoinAtlas(resID), Coin.QueryCoinIcon(resID));
		}
		this.inPackage = false;
		this.isResource = true;
	}

	/// <summary>
	/// Turns the cell into a frameless badge. It hides the frame sprites, shrinks the icon (83x85
	/// when isMiddle, else 76x78) and moves the jewel, star and red-dot sprites so they fit the
	/// smaller icon.
	/// </summary>
	public void BadgeStyle(bool isMiddle = false)
	{
		this.mSprites["Highlight"].enabled = false;
		this.mSprites["Border"].enabled = false;
		this.mSprites["Bg"].enabled = false;
		if (isMiddle)
		{
			this.mSprites["Icon"].SetDimensions(83, 85);
		}
		else
		{
			this.mSprites["Icon"].SetDimensions(76, 78);
		}
		this.mSprites["Jewel"].transform.localPosition = new Vector2(0f, -24f);
		this.mSprites["Star"].transform.localPosition = new Vector2(-25f, 26f);
		this.mSprites["Event"].transform.localPosition = new Vector2(28f, 25f);
	}

	/// <summary>
	/// Shows "current/needed" on ResCount. Example: 3 and 5 give "3/5" in red, while 5 and 5 or
	/// more show green.
	/// </summary>
	public void SetCount(int curCnt, int needCnt)
	{
		this.mLabels["ResCount"].enabled = true;
		this.mLabels["ResCount"].text = curCnt + "/" + needCnt;
		this.mLabels["ResCount"].color = ((curCnt >= needCnt) ? new Color(0.5803922f, 1f, 0.25882354f) : new Color(1f, 0.36862746f, 0.36862746f));
	}

	public void SetCount(int count)
	{
		this.mLabels["ResCount"].enabled = true;
		this.mLabels["ResCount"].text = "x" + count;
	}

	/// <summary>
	/// Writes to the Count label rather than ResCount. An empty string clears the text instead of
	/// showing a bare "x".
	/// </summary>
	public void SetCount(string str)
	{
		this.mLabels["Count"].enabled = true;
		if (str == string.Empty)
		{
			this.mLabels["Count"].text = string.Empty;
		}
		else
		{
			this.mLabels["Count"].text = "x" + str;
		}
	}

	/// <summary>
	/// Undoes the drag removal that Init(CardInfo) does outside the package.
	/// </summary>
	public void EnableDrag()
	{
		base.gameObject.AddComponent<UIDragScrollView>();
	}

	public void HideRedDot()
	{
		this.mSprites["Event"].enabled = false;
	}

	/// <summary>
	/// Sets the star and jewel badges for an equipped card, each behind its own PLAYER unlock test
	/// unless checkUnlock is false.
	/// </summary>
	private void CheckItemOnEquip()
	{
		bool flag = !this.checkUnlock || PLAYER.CheckRaiseStarUnlock();
		if (flag)
		{
			this.mSprites["Star"].enabled = true;
			// Stars come in tiers of 8, and an exact multiple stays in the lower tier. Star 8
			// gives 1 remainder 0, which drops to tier 0 (white). Star 9 gives tier 1 (green).
			// Star 0 stays at tier 0.
			int num = this.mCardInfo.Star / 8;
			int num2 = this.mCardInfo.Star % 8;
			if (num2 == 0 && num > 0)
			{
				num--;
			}
			this.mSprites["Star"].spriteName = this.GetStarColor(num);
		}
		flag = (!this.checkUnlock || PLAYER.CheckInlayUnlock());
		if (flag)
		{
			this.mSprites["Jewel"].enabled = true;
			// The jewel badge shows the highest-level inlaid jewel through the "materail_<ID>_s"
			// icon name. Each recognised grade string from COLOR_CARD.GetJewelGrade picks its own
			// loop effect, and any other string falls back to the base loop.
			CardInfo maxLevelJewel = this.mCardInfo.MaxLevelJewel;
			if (maxLevelJewel != null)
			{
				UI.UpdateItemIconSprite(this.mSprites["Jewel"], maxLevelJewel.AtlasName, "materail_" + maxLevelJewel.ID + "_s");
				GameObject gameObject = null;
				string jewelGrade = COLOR_CARD.GetJewelGrade(maxLevelJewel.JewelLevel);
				switch (jewelGrade)
				{
				case "[ffffff]":
					gameObject = OBJ.CreateObject("Effect/UI/effect/UI_effect/baoshi_loop", this.mSprites["Jewel"].transform, true);
					break;
				case "[648c5d]":
					gameObject = OBJ.CreateObject("Effect/UI/effect/UI_effect/baoshi_loop_green", this.mSprites["Jewel"].transform, true);
					break;
				case "[4b83a6]":
					gameObject = OBJ.CreateObject("Effect/UI/effect/UI_effect/baoshi_loop_blue", this.mSprites["Jewel"].transform, true);
					break;
				case "[7c72b0]":
					gameObject = OBJ.CreateObject("Effect/UI/effect/UI_effect/baoshi_loop_purple", this.mSprites["Jewel"].transform, true);
					break;
				case "[b36e4a]":
					gameObject = OBJ.CreateObject("Effect/UI/effect/UI_effect/baoshi_loop_orange", this.mSprites["Jewel"].transform, true);
					break;
				case "[b59120]":
					gameObject = OBJ.CreateObject("Effect/UI/effect/UI_effect/baoshi_loop_gold", this.mSprites["Jewel"].transform, true);
					break;
				default:
					gameObject = OBJ.CreateObject("Effect/UI/effect/UI_effect/baoshi_loop", this.mSprites["Jewel"].transform, true);
					break;
				}
				UIAdapterUtil.SetParticleEffectAdapter(gameObject);
			}
			else
			{
				// With no jewel inlaid, the badge is hidden again after being enabled above.
				this.mSprites["Jewel"].enabled = false;
			}
		}
	}

	/// <summary>
	/// Needs a UIToggle on the same object. Allowing "none" lets the toggle turn off with nothing
	/// else in its group on, and its onChange drives OnValueChage.
	/// </summary>
	private void Awake()
	{
		this.mLabels = UI.GetUIElement<UILabel>(base.transform);
		this.mSprites = UI.GetUIElement<UISprite>(base.transform);
		this.myTog = base.GetComponent<UIToggle>();
		// This needs a scene object at "UI Root/Camera" when Awake runs.
		this.uicamera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
		this.myTog.optionCanBeNone = true;
		EventDelegate.Add(this.myTog.onChange, new EventDelegate.Callback(this.OnValueChage));
		// The lock stays hidden until Init(CardInfo) runs CheckUnlock.
		this.mSprites["Unlock"].enabled = false;
	}

	/// <summary>
	/// When the cell sits in an enabled scroll view whose parent has left and right children, or
	/// top and bottom children, each particle system and renderer under the cell gets an EffCtrl if
	/// it lacks one. Only objects that exist when Start runs are covered.
	/// </summary>
	private void Start()
	{
		UIScrollView uIScrollView = NGUITools.FindInParents<UIScrollView>(base.gameObject);
		if (uIScrollView && uIScrollView.enabled)
		{
			Transform transform = uIScrollView.transform.parent.Find("left");
			Transform transform2 = uIScrollView.transform.parent.Find("right");
			Transform transform3 = uIScrollView.transform.parent.Find("top");
			Transform transform4 = uIScrollView.transform.parent.Find("bottom");
			if ((transform && transform2) || (transform3 && transform4))
			{
				ParticleSystem[] componentsInChildren = base.transform.GetComponentsInChildren<ParticleSystem>();
				ParticleSystem[] array = componentsInChildren;
				for (int i = 0; i < array.Length; i++)
				{
					ParticleSystem particleSystem = array[i];
					if (!particleSystem.GetComponent<EffCtrl>())
					{
						particleSystem.gameObject.AddComponent<EffCtrl>();
					}
				}
				Renderer[] componentsInChildren2 = base.transform.GetComponentsInChildren<Renderer>();
				Renderer[] array2 = componentsInChildren2;
				for (int j = 0; j < array2.Length; j++)
				{
					Renderer renderer = array2[j];
					if (!renderer.GetComponent<EffCtrl>())
					{
						renderer.gameObject.AddComponent<EffCtrl>();
					}
				}
			}
		}
	}

	/// <summary>
	/// A null card gets the plain "white" border. Otherwise PLAYER.UpdateItemEdge picks the edge.
	/// </summary>
	private void UpdateBorder(CardInfo info)
	{
		if (info == null)
		{
			this.mSprites["Border"].spriteName = "white";
		}
		else
		{
			PLAYER.UpdateItemEdge(this.mSprites["Border"], info);
		}
	}

	private void UpdateBorder(PetInfo info)
	{
		if (info == null)
		{
			this.mSprites["Border"].spriteName = "white";
		}
		else
		{
			PLAYER.UpdateItemEdge(this.mSprites["Border"], info);
		}
	}

	/// <summary>
	/// Maps a star tier to its sprite: 0 to 7 give white through red, and any other tier, such as 8
	/// from Star 65, gives "star_black".
	/// </summary>
	private string GetStarColor(int level)
	{
		string result = "star_black";
		int num = level;
		switch (num)
		{
		case 0:
			result = "star_white";
			break;
		case 1:
			result = "star_green";
			break;
		case 2:
			result = "star_blue";
			break;
		case 3:
			result = "star_purple";
			break;
		case 4:
			result = "star_orange";
			break;
		case 5:
			result = "star_gold";
			break;
		case 6:
			result = "star_pink";
			break;
		case 7:
			result = "star_red";
			break;
		}
		return result;
	}

	/// <summary>
	/// Turning the toggle off fires OnValueChage, which ignores the off state, so no panel opens.
	/// </summary>
	public void Unselect()
	{
		if (this.myTog != null)
		{
			this.myTog.value = false;
		}
	}

	/// <summary>
	/// The tip's widget is enabled explicitly because the pet and resource Init overloads disable
	/// the widget on every direct child. An empty string hides the tip object.
	/// </summary>
	public void EnableYellowTip(string str)
	{
		GameObject gameObject = base.transform.FindChild("Sprite_YellowTip").gameObject;
		if (str == string.Empty)
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
			gameObject.GetComponent<UIWidget>().enabled = true;
			gameObject.transform.FindChild("Label").GetComponent<UILabel>().text = str;
		}
	}

	/// <summary>
	/// UIToggle.current names the toggle that is firing, so a change on another toggle does not
	/// open a panel for this cell. Only the switch to on acts. The panel is chosen in this order:
	/// resource, pet, type 4 equipment, then any other item.
	/// </summary>
	public void OnValueChage()
	{
		if (UIToggle.current != this.myTog)
		{
			return;
		}
		if (this.myTog.value)
		{
			if (!this.ChristmasGiftMode)
			{
				Vector2 vector = this.uicamera.WorldToScreenPoint(base.transform.position) - new Vector3((float)Screen.width * 0.5f, (float)Screen.height * 0.5f, 0f);
				int num = 0;
				if (this.inPackage)
				{
					num = ((base.transform.localPosition.x > 238f) ? -1 : 1);
				}
				else
				{
					num = ((vector.x < 0f) ? 1 : -1);
				}
				int num2 = (vector.y <= 0f) ? 1 : -1;
				Vector3 vector2 = base.transform.localPosition + new Vector3((float)num * ((float)this.mSprites["Bg"].width * 0.5f), (float)num2 * ((float)this.mSprites["Bg"].height * 0.5f), 0f) - base.transform.localPosition;
				Vector3 direction = base.transform.TransformVector(vector2);
				if (this.isResource)
				{
					Panel_ResourceDetail panel = UI.GetPanel<Panel_ResourceDetail>();
					panel.SetVisible(true, false);
					panel.transform.position = base.transform.position + direction;
					panel.Init(this, vector2.normalized);
				}
				else if (this.isPet)
				{
					Panel_PetPreviewNew panel2 = UI.GetPanel<Panel_PetPreviewNew>();
					PetInfoNew petInfo = new PetInfoNew(this.mPetInfo.ID, 1, 1)
					{
						PieceCount = -1
					};
					if (this.mPetInfo.isPiece)
					{
						panel2.Init(petInfo, false, false, false);
					}
					else
					{
						panel2.Init(petInfo, false, true, false);
					}
					panel2.SetVisible(true, false);
				}
				else if (this.mCardInfo.Type == 4)
				{
					// The take-off button shows when the slot for this ItemType is empty, or when
					// it holds a different uid and the cell is outside the package. Equipped items
					// viewed inside the package never get it.
					bool showTakeOffButton = false;
					if (PLAYER.equipSlots[this.mCardInfo.ItemType] == 0uL || (PLAYER.equipSlots[this.mCardInfo.ItemType] != this.mCardInfo.uid && !this.inPackage))
					{
						showTakeOffButton = true;
					}
					Panel_EquipDetail panel3 = UI.GetPanel<Panel_EquipDetail>();
					panel3.SetVisible(true, false);
					panel3.transform.position = base.transform.position + direction;
					panel3.Init(this, vector2.normalized, this.showDetailBtns, showTakeOffButton);
					NGUITools.FindInParents<UIPanel>(base.gameObject);
				}
				else
				{
					Panel_ItemDetail panel4 = UI.GetPanel<Panel_ItemDetail>();
					panel4.SetVisible(true, false);
					panel4.transform.position = base.transform.position + direction;
					IPanel panel5 = NGUITools.FindInParents<IPanel>(base.gameObject);
					panel4.Init(this, vector2.normalized, this.showDetailBtns, false, panel5);
				}
			}
			else
			{
				Panel_ChrismasGift panel6 = UI.GetPanel<Panel_ChrismasGift>();
				panel6.Init(this.mCardInfo);
				panel6.SetVisible(true, false);
			}
		}
	}

	/// <summary>
	/// Returns widgets and flags to defaults so the cell can be reused by any Init overload. The
	/// border returns to "white" and the collider is re-enabled, but spawned effect children are
	/// left in place.
	/// </summary>
	public void Reset()
	{
		this.mSprites["Icon"].enabled = true;
		this.mSprites["Event"].enabled = false;
		this.mSprites["Arrow"].enabled = true;
		this.mSprites["Bg"].enabled = true;
		this.mSprites["Highlight"].enabled = true;
		this.mSprites["Equip"].enabled = false;
		this.mSprites["Border"].enabled = true;
		this.mSprites["Star"].enabled = true;
		this.mSprites["Jewel"].enabled = true;
		this.mSprites["ResIcon"].enabled = false;
		this.mSprites["Unlock"].enabled = true;
		this.mSprites["Border"].spriteName = "white";
		base.transform.collider.enabled = true;
		this.mCardInfo = null;
		this.mPetInfo = null;
		this.inPackage = false;
		this.showDetailBtns = false;
		this.isResource = false;
		this.isPet = false;
		this.resID = 0;
		this.checkUnlock = false;
	}
}
