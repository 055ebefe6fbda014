/*
 * One slot of an equipment reinforcement panel: it loads the slot's material and attribute rows
 * from data tables, works out whether the player can activate or reinforce it, and shows that
 * state. OnInvalidate runs the steps in a fixed order: the data rows have to load before the
 * status is computed, and the status has to be set before the mode visuals are chosen. A click
 * copies the slot's data and status into Panel_EquipReInforceLeft and opens its detail view.
 * Changes go into the shared PLAYER.ReInforceInven entry, whose per-slot EffActive flag makes the
 * activation effect play once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ListItem_EquipReInforceSlot : MonoBehaviour 
{
    /// <summary>
    /// The icon is drawn at 0.5 alpha until the slot is GOT, and then at full alpha.
    /// </summary>
    private const float AlphaVal = 0.5f;
    private const float FullAlphaVal = 1.0f;

    public enum STATUS
    {
        NOTGOT = 0,             //isn't got equip.
        ACTIVENOLEVEL,          //active mode, but player's level can't reach level required.
        ACTIVE,                 //active mode; player can active this stone.
        REINFORCENOLEVEL,       //reinforce mode, but player's level can't reach level required.
        REINFORCE,              //reinforce mode; players can active this stone.
        GOT,                    //got; can't active any more.
        NONE,
    }

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    /// <summary>
    /// SlotID is 1-based (Active[SlotID - 1]), and it picks table columns such as "slot2" for
    /// SlotID 2; EquipSlotID indexes PLAYER.equipSlots directly.
    /// </summary>
    public int EquipID = -1;
    public int SlotID = -1;
    public int EquipSlotID = -1;
    public string Type;

	/// <summary>
	/// CardReinforce row for EquipID; the material, attribute, level and value columns are all read
	/// from it by SlotID.
	/// </summary>
	private DataProperty.Data mReInforceData;		
	private DataProperty.Data mMaterialData;		//insert material data.
	private DataProperty.Data mNatureData;			//nature data.

    public STATUS Status;

    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper( );

    private void Awake() 
    {
        mLabels  = UI.GetUIElement<UILabel >(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        UIEventListener.Get(mSprites["BG"].gameObject).onClick += OnClickItem;
    }
    public void OnInvalidate() 
    {
        UpdateData();
        UpdateStatus();
        UpdateMode();
        UpdateSlotInfo();
    }

    private void OnClickItem(GameObject go) 
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        // With the job-changing panel open, the character info panel is reset first and the left
        // panel opens after 0.2 seconds.
        if (UI.GetPanel<Panel_JobChangingSystem>().gameObject.activeSelf)
        {
            UI.GetPanel<Panel_CharacterInfo>().ResetPanel_ForJob();
            StartCoroutine(showLeft(0.2f));
        }
        else
        {
            StartCoroutine(showLeft(0.0f));
        }
        // Fires as soon as the coroutine starts, before the delayed panel update.
        if (GuideDoneList.Done != null)
            GuideDoneList.Done();
    }
    IEnumerator showLeft(float time)
    {
        yield return new WaitForSeconds(time);

        Panel_EquipReInforceLeft panel = UI.GetPanel<Panel_EquipReInforceLeft>();

        // All fields are copied before InitDetail so the detail is built from this slot.
        panel.MaterialData = mMaterialData;
        panel.NatureData = mNatureData;
        panel.ReInforceData = mReInforceData;
        panel.SlotID = SlotID;
        panel.EquipSlotID = EquipSlotID;
        panel.Status = Status;

        panel.InitDetail();
        panel.mDetail.gameObject.SetActive(true);
        panel.PlayAnim();
    }
	private void UpdateData() 
	{
		mReInforceData	= DataProperty.DataListManager.inst.GetData("CardReinforce", EquipID);
		// For SlotID 2, the material id comes from column "slot2", and the attribute row from
		// "attributeslot2".
		int material_id	= mReInforceData.GetInt("slot" + SlotID);
		mMaterialData	= DataProperty.DataListManager.inst.GetData("Card", material_id);

		mNatureData	= DataProperty.DataListManager.inst.GetData("NatureORM",	mReInforceData.GetInt("attributeslot" + SlotID));
        // Type takes the attribute row's name.
        Type = mNatureData.Name;
	}
	private void UpdateSlotInfo() 
	{
		mLabels["Name"].text	= mMaterialData.GetString("ItemName");
		UI.UpdateItemIconSprite(mSprites["Icon"], mMaterialData.GetString("AtlasName"),  mMaterialData.GetString("icon"));

		mLabels["Des"].text	= mNatureData.GetString("NameCN");
		mLabels["Val"].text	= COLOR.Plus+mReInforceData.GetInt("attrNumslot" + SlotID);
	}

	private void ForTest() 
	{
		// Puts in a status with only the first slot active, under equipSlots[SlotID - 1], and only
		// when that key is absent.
		PLAYER.EquipReInforceStatus status = new PLAYER.EquipReInforceStatus();
        status.Active[0] = true;
        status.Active[1] = false;
        status.Active[2] = false;
        status.Active[3] = false;
        status.Active[4] = false;
        status.Active[5] = false;

        if (false == PLAYER.ReInforceInven.ContainsKey(PLAYER.equipSlots[SlotID - 1]))
            PLAYER.ReInforceInven.Add(PLAYER.equipSlots[SlotID - 1], status);
	}
    private void UpdateStatus() 
    {
        // Throws if ReInforceInven has no entry for this equipment slot.
        PLAYER.EquipReInforceStatus status = PLAYER.ReInforceInven[PLAYER.equipSlots[EquipSlotID]];

        if (status.Active[SlotID - 1])
        {
            Status = STATUS.GOT;
        }
        else
        {
            // Reads "slot{SlotID}Level", for example "slot2Level".
            int require_level = mReInforceData.GetInt("slot" + SlotID + "Level");

            int materialID = mReInforceData.GetInt("slot" + SlotID);
            bool material = false;
            bool level = false;
            bool combinable = false;
            int count;

            // The level and combine checks run inside this loop, so an empty inventory leaves all
            // three flags false and gives NOTGOT.
            foreach (Share.CardInfo ci in PLAYER.inven.Values)
            {
                if (ci.type_id == materialID)
                    if (ci.pileNum >= 1)
                        material = true;
                if (PLAYER.CurrentActorInfo.level >= require_level)
                    level = true;

                if (PLAYER.CheckItemCombin(out count, materialID, 0))
                    combinable = true;
            }

            // Owning at least one of the material takes priority over being able to combine it;
            // the level check then picks the NOLEVEL variant.
            if (material)
                if (level)
                    Status = STATUS.ACTIVE;
                else
                    Status = STATUS.ACTIVENOLEVEL;
            else if (combinable)
                if (level)
                    Status = STATUS.REINFORCE;
                else
                    Status = STATUS.REINFORCENOLEVEL;
            else
                Status = STATUS.NOTGOT;
        }

        Panel_EquipReInforceLeft left = UI.GetPanel<Panel_EquipReInforceLeft>();

        // Keeps the left panel's status current when it is showing this slot.
        if (SlotID == left.SlotID)
            left.Status = Status;
    }
	private void UpdateMode() 
	{
        // All visuals are reset first so each status only turns on what it needs; NONE has no case
        // and keeps these defaults.
        mSprites["Disable"].gameObject.SetActive(false);
        mSprites["Enable"].gameObject.SetActive(false);
        mSprites["Icon"].gameObject.SetActive(true);
        mSprites["Icon"].alpha = AlphaVal;
        mLabels["Val"].color = COLOR.NiggerBrown;

        switch (Status)
        {
            case STATUS.NOTGOT:
                mSprites["Disable"].gameObject.SetActive(true);
                mLabels["Status"].text = TEXT.LABEL("NotGot");
                mLabels["Status"].color = COLOR.BeigeColor;
                break;
            case STATUS.ACTIVE:
                mSprites["Enable"].gameObject.SetActive(true);
                mLabels["Status"].text = TEXT.LABEL("CanActive");
                mLabels["Status"].color = COLOR.LightGreenColor;
                break;
            // The NOLEVEL states show the Disable sprite but still show the green action text.
            case STATUS.ACTIVENOLEVEL:
                mSprites["Disable"].gameObject.SetActive(true);
                mLabels["Status"].text = TEXT.LABEL("CanActive");
                mLabels["Status"].color = COLOR.LightGreenColor;
                break;
            case STATUS.REINFORCE:
                mSprites["Enable"].gameObject.SetActive(true);
                mLabels["Status"].text = TEXT.LABEL("CanReInforce");
                mLabels["Status"].color = COLOR.LightGreenColor;
                break;
            case STATUS.REINFORCENOLEVEL:
                mSprites["Disable"].gameObject.SetActive(true);
                mLabels["Status"].text = TEXT.LABEL("CanReInforce");
                mLabels["Status"].color = COLOR.LightGreenColor;
                break;
            case STATUS.GOT:

                PLAYER.EquipReInforceStatus status = PLAYER.ReInforceInven[PLAYER.equipSlots[EquipSlotID]];
                // The activation effect plays only while EffActive is set for this slot, and
                // clearing the flag keeps it from playing again on the next refresh.
                if (status.EffActive[SlotID - 1])
                {
                    SOUND.PlaySound(SOUND_PATH.EquipReinforce_JiHuo);
                    GameObject obj = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_zhuangbeifangru", transform);
                    // The effect object is removed after one second.
                    Destroy(obj, 1.0f);
                    status.EffActive[SlotID - 1] = false;
                }

                mSprites["Icon"].alpha = FullAlphaVal;
                mLabels["Status"].text = string.Empty;
                mLabels["Val"].color = COLOR.BottleGreenColor;
                break;
        }
	}
    public void PlayFireEFF()
    {
        GameObject obj = OBJ.CreateObject("Effect/UI/effect/UI_effect/UI_effect_huangbeijinjie", transform);
        // The effect object is removed after 0.6 seconds.
        Destroy(obj, 0.6f);
    }
}
