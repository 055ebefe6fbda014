/*
 * One result row among ten ability-book rerolls. Init fills three attribute lines from A1 to A3.
 * Each line gets a colour by quality plus name and bonus text, and an Engrave-quality slot also
 * gets a full-mark suffix and a star. The row's toggle then joins group 2 and receives the
 * callback. Awake caches labels and sprites by name and must run before Init.
 */
using UnityEngine;
using System.Collections.Generic;

using Message.Server.Game.Protocol.ZC;
using DataProperty;

public class ListItem_XiLian10Times : MonoBehaviour {
    public int ID { get; set; }

    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    public void Init(PKS_ZC_AbilityBook xiLianInfo, EventDelegate.Callback callback) {
        // The suffix is added only when the slot's quality is Engrave; otherwise it is empty.
        string Attr1_Str = xiLianInfo.A1.color == (int)Share.AbilityQuality.Engrave ? TEXT.LABEL("PetXiLianFull") : string.Empty;
        string Attr2_Str = xiLianInfo.A2.color == (int)Share.AbilityQuality.Engrave ? TEXT.LABEL("PetXiLianFull") : string.Empty;
        string Attr3_Str = xiLianInfo.A3.color == (int)Share.AbilityQuality.Engrave ? TEXT.LABEL("PetXiLianFull") : string.Empty;

        mLabels["Attr1"].color = GetColor(xiLianInfo.A1.color);
        mLabels["Attr2"].color = GetColor(xiLianInfo.A2.color);
        mLabels["Attr3"].color = GetColor(xiLianInfo.A3.color);

        // The ability type is mapped to a property index whose display name is looked up. A name
        // equal to 未开启 leaves the label empty; otherwise it reads name+count plus the suffix, so a
        // count of 12 gives name+12.
        string str1 = DataListManager.inst.QureyPropCNNameById(AbiltyBook.AbilityType2Index(xiLianInfo.A1.type.AbilityType));
        mLabels["Attr1"].text = str1 == "未开启" ? string.Empty : str1 + "+" + xiLianInfo.A1.count.ToString() + Attr1_Str;
        str1 = DataListManager.inst.QureyPropCNNameById(AbiltyBook.AbilityType2Index(xiLianInfo.A2.type.AbilityType));
        mLabels["Attr2"].text = str1 == "未开启" ? string.Empty : str1 + "+" + xiLianInfo.A2.count.ToString() + Attr2_Str;
        str1 = DataListManager.inst.QureyPropCNNameById(AbiltyBook.AbilityType2Index(xiLianInfo.A3.type.AbilityType));
        mLabels["Attr3"].text = str1 == "未开启" ? string.Empty : str1 + "+" + xiLianInfo.A3.count.ToString() + Attr3_Str;

        mSprites["Star1"].gameObject.SetActive(xiLianInfo.A1.color == (int)Share.AbilityQuality.Engrave);
        mSprites["Star2"].gameObject.SetActive(xiLianInfo.A2.color == (int)Share.AbilityQuality.Engrave);
        mSprites["Star3"].gameObject.SetActive(xiLianInfo.A3.color == (int)Share.AbilityQuality.Engrave);

        UIToggle tog = GetComponent<UIToggle>();
        // Toggles sharing group 2 are mutually exclusive, so only one of these rows can be on at a
        // time.
        tog.group = 2;
        EventDelegate.Add(tog.onChange, callback);
    }

    /// <summary>
    /// Maps quality to a label colour built from 0–255 components. White quality and unknown values
    /// share (63, 255, 53), while blue, purple and Engrave each have their own colour.
    /// </summary>
    Color GetColor(int color) {

        switch (color) {
            case (int)Share.AbilityQuality.AbilityWhite:
                return new Color(63f / 255f, 255f / 255f, 53f / 255f);
            case (int)Share.AbilityQuality.AbilityBlue:
                return new Color(53f / 255f, 162f / 255f, 255f / 255f);
            case (int)Share.AbilityQuality.AbilityPurple:
                return new Color(234f / 255f, 53f / 255f, 255f / 255f);
            case (int)Share.AbilityQuality.Engrave:
                return new Color(255f / 255f, 243f / 255f, 53f / 255f);
            default:
                return new Color(63f / 255f, 255f / 255f, 53f / 255f);
        }
    }

    void Awake() {
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
    }
}
