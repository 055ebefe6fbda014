/*
 * Shows one monster card in detail: a card view, its name, up to four ability rows built from
 * properties and buffs, its combination text and up to three action buttons. Init must run before
 * showing and sets both this panel's card and the shared MonsterCardControl.CurMonsterCard. Its
 * type argument decides what the buttons do: equip, unequip, open Panel_MonsterCardUpgrade, or
 * open Panel_GetMaterial. Equip and unequip go through the card's own methods, whose callbacks
 * refresh Panel_MonsterCardMain on success. The static GuideDoneList is signalled after the
 * upgrade and equip clicks.
 */
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;
using UnityEngine;
using Util;

public class Panel_OgreDetail : IPanel
{
    /// <summary>
    /// Labels and sprites under this panel, looked up by string keys such as Ability1 to Ability4,
    /// ab1 to ab4 and Btn1 to Btn3; the dictionary indexer throws if a key is absent.
    /// </summary>
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;
    private Transform CardPosition;
    private IMonsterCard_ItemInfo mMonsterCard;
    /// <summary>
    /// The single card view; Init destroys the previous one before creating the next.
    /// </summary>
    private ListItem_OgreCard o;
    private const string GreenBtn = "btn_green";
    private const string GrayBtn = "btn_gray";

    /// <summary>
    /// 指导引擎对于视图更改的通知
    /// </summary>
    public static GuideCallBackWrapper GuideDoneList = new GuideCallBackWrapper();

    protected override void OnAwake()
    {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        CardPosition = transform.Find("CardPosition");

        UIEventListener.Get(mSprites["BackBtn"].gameObject).onClick = this.OnClickBack;
    }

    public void Init(IMonsterCard_ItemInfo m, int type)
    {
        SOUND.PlaySound(SOUND_PATH.BtnClick6);
        mMonsterCard = m;
        MonsterCardControl.CurMonsterCard = mMonsterCard;
        if (o != null)
        {
            Destroy(o.gameObject);
        }
        o = UI.CreateListItem<ListItem_OgreCard>(CardPosition, Vector3.zero);
        o.Init(m, 0);
        o.transform.localPosition = Vector3.zero;
        o.transform.localScale = Vector3.one;
        mLabels["CardName"].text = m.Name;
        mLabels["GhostDescription"].enabled = false;

        // Properties fill slots from 1 upward and buffs continue at the next slot; i also advances
        // inside the body and ends past 4, so the outer body runs once. With 2 properties and 1
        // buff, Ability1 and Ability2 show properties, Ability3 shows the buff and Ability4 is
        // blanked. Together the counts must fit the four slots.
        for (int i = 1; i <= 4; i++)
        {
            for (int j = 0; j < m.Property.Length; j++)
            {
                // A null property is a locked slot: it shows PropertyEx's name with ??? in the dim
                // colour at 0.4 alpha, and its collider is on so a click opens the unlock hint.
                if (m.Property[j] == null)
                {
                    mLabels["Ability" + i].text = m.PropertyEx.Name + "+???";
                    mLabels["Ability" + i].color = new Color(0.47058824f, 0.47058824f, 0.39215687f);
                    mSprites["ab" + i].spriteName = "ab" + m.PropertyEx.ID;
                    mSprites["ab" + i].collider.enabled = true;
                    mSprites["ab" + i].alpha = 0.4f;
                    UIEventListener.Get(mSprites["ab" + i].gameObject).onClick = OnClickPropORBuff;
                }
                else
                {
                    mLabels["Ability" + i].text = m.Property[j].Name + "+" + m.Property[j].Value;
                    mSprites["ab" + i].spriteName = "ab" + m.Property[j].ID;
                    // A present but disabled property is dimmed and its value replaced by ???;
                    // either way its collider is off, so only null slots react to clicks.
                    if (m.Property[j].IsEnable)
                    {
                        mLabels["Ability" + i].color = new Color(1, 1, 0.5294118f);
                    }
                    else
                    {
                        mLabels["Ability" + i].color = new Color(0.47058824f, 0.47058824f, 0.39215687f);
                        mLabels["Ability" + i].text = m.Property[j].Name + "+???";
                    }
                    mSprites["ab" + i].collider.enabled = false;
                    mSprites["ab" + i].alpha = 1f;
                }
                i++;
            }
            for (int j = 0; j < m.Buff.Length; j++)
            {
                // Locked buff slots take their caption and icon from BuffEx at the same index,
                // unlike locked properties, which all use the single PropertyEx.
                if (m.Buff[j] == null)
                {
                    mLabels["Ability" + i].text = m.BuffEx[j].Caption;
                    mLabels["Ability" + i].color = new Color(0.47058824f, 0.47058824f, 0.39215687f);
                    mSprites["ab" + i].spriteName = m.BuffEx[j].Icon;
                    mSprites["ab" + i].collider.enabled = true;
                    mSprites["ab" + i].alpha = 0.4f;
                    UIEventListener.Get(mSprites["ab" + i].gameObject).onClick = OnClickPropORBuff;
                }
                else
                {
                    mLabels["Ability" + i].text = m.Buff[j].Caption;
                    mSprites["ab" + i].spriteName = m.Buff[j].Icon;
                    if (m.Buff[j].IsEnable)
                    {
                        mLabels["Ability" + i].color = new Color(1, 1, 0.5294118f);
                    }
                    else
                    {
                        mLabels["Ability" + i].color = new Color(0.47058824f, 0.47058824f, 0.39215687f);
                    }
                    mSprites["ab" + i].collider.enabled = false;
                    mSprites["ab" + i].alpha = 1f;
                }
                i++;
            }

            for (int k = i; k <= 4; k++)
            {
                // Unused slots are emptied only in text; their sprites keep whatever an earlier
                // Init set.
                mLabels["Ability" + k].text = string.Empty;
                i = i + 1;
            }
        }
        mLabels["CardFetter"].text = m.CombinDescription;
        // A 6-star card shows only Btn3, and any other card shows Btn1 and Btn2; types 3 and 5
        // below override this.
        if(m.Star == 6)
        {
            mSprites["Btn1"].gameObject.SetActive(false);
            mSprites["Btn2"].gameObject.SetActive(false);
            mSprites["Btn3"].gameObject.SetActive(true);
        }
        else
        {
            mSprites["Btn1"].gameObject.SetActive(true);
            mSprites["Btn2"].gameObject.SetActive(true);
            mSprites["Btn3"].gameObject.SetActive(false);
        }
        
        // Type 1: Btn1 and Btn3 equip, while Btn2 opens the upgrade panel only when the
        // OgreIntensive tutorial condition is verified for the current actor, and is grayed with
        // no handler otherwise.
        if (type == 1)
        {
            mSprites["Btn1"].transform.Find("Label").GetComponent<UILabel>().text = TEXT.LABEL("EquipOgre");
            mSprites["Btn3"].transform.Find("Label").GetComponent<UILabel>().text = TEXT.LABEL("EquipOgre");
            UIEventListener.Get(mSprites["Btn1"].gameObject).onClick = OnClickEquip;
            UIEventListener.Get(mSprites["Btn3"].gameObject).onClick = OnClickEquip;

            if (Verification.Verify((int)TutorialManager.GuideCondition.OgreIntensive, PLAYER.CurrentActor))
            {
                UIEventListener.Get(mSprites["Btn2"].gameObject).onClick = this.OnClickUpgrade;
                mSprites["Btn2"].spriteName = GreenBtn;
                mSprites["Btn2"].transform.Find("Label").GetComponent<UILabel>().effectColor = COLOR.EffColor_Green;
            }
            else
            {
                UIEventListener.Get(mSprites["Btn2"].gameObject).onClick = null;
                mSprites["Btn2"].spriteName = GrayBtn;
                mSprites["Btn2"].transform.Find("Label").GetComponent<UILabel>().effectColor = COLOR.EffColor_Gray;
            }
        }
        else if (type == 2)
        {
            mSprites["Btn1"].transform.Find("Label").GetComponent<UILabel>().text = TEXT.LABEL("UniOgre");
            mSprites["Btn3"].transform.Find("Label").GetComponent<UILabel>().text = TEXT.LABEL("UniOgre");
            UIEventListener.Get(mSprites["Btn1"].gameObject).onClick = OnClickUni;
            UIEventListener.Get(mSprites["Btn3"].gameObject).onClick = OnClickUni;
            // Set here and then set again by the verification branch, so Btn2 ends up as in type
            // 1.
            UIEventListener.Get(mSprites["Btn2"].gameObject).onClick = OnClickUpgrade;

            if (Verification.Verify((int)TutorialManager.GuideCondition.OgreIntensive, PLAYER.CurrentActor))
            {
                UIEventListener.Get(mSprites["Btn2"].gameObject).onClick = this.OnClickUpgrade;
                mSprites["Btn2"].spriteName = GreenBtn;
                mSprites["Btn2"].transform.Find("Label").GetComponent<UILabel>().effectColor = COLOR.EffColor_Green;
            }
            else
            {
                UIEventListener.Get(mSprites["Btn2"].gameObject).onClick = null;
                mSprites["Btn2"].spriteName = GrayBtn;
                mSprites["Btn2"].transform.Find("Label").GetComponent<UILabel>().effectColor = COLOR.EffColor_Gray;
            }
        }
        else if (type == 3)
        {
            mSprites["Btn3"].transform.Find("Label").GetComponent<UILabel>().text = TEXT.LABEL("PetGetResTitle");
            mSprites["Btn1"].gameObject.SetActive(false);
            mSprites["Btn2"].gameObject.SetActive(false);
            mSprites["Btn3"].gameObject.SetActive(true);
            UIEventListener.Get(mSprites["Btn3"].gameObject).onClick = this.OnClickGetRes;
        }
        else if(type == 5)
        {
            mSprites["Btn1"].gameObject.SetActive(false);
            mSprites["Btn2"].gameObject.SetActive(false);
            mSprites["Btn3"].gameObject.SetActive(false);
        }

        
    }

    private void OnClickPropORBuff(GameObject go)
    {
        // The last character of the clicked object's name picks the level text, so ab3 maps to
        // case "3"; names ending in any other character leave level empty.
        string sub = go.name.Substring(go.name.Length - 1, 1);
        string level = string.Empty;
        switch (sub)
        {
            case "2":
                level = "蓝色";
                break;
            case "3":
                level = "紫色";
                break;
            case "4":
                level = "金色";
                break;
        }

        string msg = string.Format(TEXT.MESSAGE("MonsterPropOpenCondition"), level);

        // Depth + 2 keeps the floating box above this panel.
        UI.FloatingBox(msg, GetComponent<UIPanel>().depth + 2, default(Color));
    }

    private void OnClickBack(GameObject go)
    {
        SetVisible(false);
    }

    private void OnClickUpgrade(GameObject go)
    {
        // This panel hides before the upgrade panel is initialised with the same card; the guide
        // callback runs after that panel opens.
        SetVisible(false);
        Panel_MonsterCardUpgrade panel = UI.GetPanel<Panel_MonsterCardUpgrade>();
        panel.Init(mMonsterCard);
        panel.SetVisible(true);

        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done.Invoke();
        }
    }

    private void OnClickGetRes(GameObject go)
    {
        SetVisible(false);
        // SetVisiblePanel is called twice for the same panel type: once to init it for MonsterExp
        // and once to enable its mask.
        UI.SetVisiblePanel<Panel_GetMaterial>(true).Init(null, CurrenciesType.MonsterExp);
        UI.SetVisiblePanel<Panel_GetMaterial>(true).SetMaskEnable(true);
    }

    private void OnClickEquip(GameObject go)
    {
        // The first empty slot among the first EnabledCount entries becomes the target: with slot
        // 0 filled and slot 1 empty, SlotIndex becomes 1. If none is empty, SlotIndex stays at the
        // -1 that OnEquip resets it to.
        for (int i = 0; i < MonsterCardControl.EnabledCount; i++)
        {
            if (MonsterCardControl.equipedList[i] == null)
            {
                mMonsterCard.SlotIndex = i;
                break;
            }
        }
        if (mMonsterCard.SlotIndex == -1)
        {
            UI.FloatingBox(TEXT.LABEL("SlotFull"), GetComponent<UIPanel>().depth + 2, default(Color));
        }
        else
        {
            mMonsterCard.Equip(OnEquip);
        }
        // The guide callback runs whether or not the equip request was sent.
        if (GuideDoneList.Done != null)
        {
            GuideDoneList.Done.Invoke();
        }
    }

    private void OnClickUni(GameObject go)
    {
        mMonsterCard.Unequip(OnUnequip);
    }

    private void OnEquip(PKS_ZC_MONSTERCARD_EQUIP msg)
    {
        if (msg.Result == 0)
        {
            // Result 0 means success: the main panel is rebuilt with its current nowType, then
            // this panel hides.
            UI.GetPanel<Panel_MonsterCardMain>().Init(UI.GetPanel<Panel_MonsterCardMain>().nowType);
            SOUND.PlaySound(SOUND_PATH.Card_Equip);
            SetVisible(false);
        }
        else
        {
            UI.FloatingBox(TEXT.MESSAGE("EquipFail"), 100, default(Color));
        }
        // Reset on success and failure alike, so the next OnClickEquip scan finds -1 when no slot
        // is free.
        mMonsterCard.SlotIndex = -1;
    }

    private void OnUnequip(PKS_ZC_MONSTERCARD_UNEQUIP msg)
    {
        // Only success is handled; a non-zero result leaves this panel open with no message.
        if (msg.Result == 0)
        {
            UI.GetPanel<Panel_MonsterCardMain>().Init(UI.GetPanel<Panel_MonsterCardMain>().nowType);
            SOUND.PlaySound("Sound/system/pickup");
            SetVisible(false);
        }
    }
}
