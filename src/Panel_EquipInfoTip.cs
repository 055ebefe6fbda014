/*
 * Tooltip for equipment set bonuses in one of two modes, star raising or inlay. Init picks the
 * mode, places the tip with that mode's offset and stores an optional equipment list. OnOpen asks
 * PLAYER for the two bonus rows, their counts and their limits, then fills one or two sections and
 * sets the background height to half or full. SetStarProp and SetInlayProp read HP, ATK and DEF
 * from a row, with display names from NatureORM. UpdateAbove and UpdateBelow write the title,
 * progress or active status, three property lines and a quality-coloured background. Init must run
 * before the panel opens, since OnOpen branches on the stored mode. A left mouse press closes the
 * tip.
 */
using UnityEngine;
using System.Collections.Generic;
using DataProperty;
using Message.Server.Game.Protocol.ZC;

public class Panel_EquipInfoTip : IPanel
{
    // UI
    Dictionary<string, UILabel> mLabels;
    Dictionary<string, UISprite> mSprites;

    private int mOriginHeight;

    private Transform mAbove;
    private Transform mBelow;

	/// <summary>
	/// FullHeight is used when both sections show and HalfHeight when only the upper one does.
	/// </summary>
	public int FullHeight = 414;
	public int HalfHeight = 234;

	/// <summary>
	/// Show offsets for Inlay mode; XOffset and YOffset below serve RaiseStar.
	/// </summary>
	public int InlayXOffset = -96;
	public int InlayYOffset = -6;

	public int XOffset = -25;
	public int YOffset = -6;

    public enum Mode
    {
        RaiseStar,
        Inlay
    }

    private Mode mMode;

    private List<PKS_ZC_EQUIP_SIMPLE_INFO> equipList;

    /// <summary>
    /// The stored list is cleared first, so a call without equipList passes null to the PLAYER
    /// queries in OnOpen instead of reusing the last list.
    /// </summary>
    public void Init(Mode mode, List<PKS_ZC_EQUIP_SIMPLE_INFO> equipList = null)
    {
        this.equipList = null;
        mMode = mode;
        if (mMode == Mode.RaiseStar)
        {
			SetShowPosition(new Vector2(XOffset, YOffset));
        }
        else if (mMode == Mode.Inlay)
        {
			SetShowPosition(new Vector2(InlayXOffset, InlayYOffset));
        }

        if (equipList != null)
        {
            this.equipList = equipList;
        }
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_EquipInfoTip>(this);

        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);

        // FindChild searches direct children only, so both sections must sit right under this
        // transform.
        mAbove = transform.FindChild("Above");
        mBelow = transform.FindChild("Below");
    }

    protected override void OnOpen()
    {
        if (mMode == Mode.RaiseStar)
        {
            DataProperty.Data aboveData, belowData;
            int above, aboveLimit, below, belowLimit;
            // Fills counts, limits and data rows for both sections; whether belowData and
            // aboveData are null decides the layout below.
            PLAYER.GetRaiseStarExt(out above, out aboveLimit, out below, out belowLimit, out aboveData, out belowData, equipList);
            DataList nature = DataListManager.inst.GetDataList("EquipRaiseStarExt");

            mLabels["Title"].text = TEXT.LABEL("StarAttachProp");
            // The lower section is activated first so each open starts from a visible state, and
            // it is hidden again when unused.
            mBelow.transform.gameObject.SetActive(true);
            // With no lower row, only the upper section is filled and the background shrinks to
            // HalfHeight.
            if (belowData == null)
            {
                mSprites["Bg"].height = HalfHeight;

                SetStarProp(aboveData, true, false, above, aboveLimit, below, belowLimit);
                mBelow.gameObject.SetActive(false);
            }
            else
            {
                // 加锁的只需操作下面
                if (aboveData == null)
                {
                    // With no upper row, the block lookup supplies a row and its own counts above2
                    // and aboveLimit2 for the upper section; the lower section keeps below and
                    // belowLimit.
                    DataProperty.Data lockData;
                    int above2, aboveLimit2;
                    PLAYER.GetRasieStartExtBlock(out above2, out aboveLimit2, out lockData, equipList);

                    SetStarProp(lockData, true, true, above2, aboveLimit2, below, belowLimit);
                }
                else
                {
                    SetStarProp(aboveData, true, true, above, aboveLimit, below, belowLimit);
                }

                // isAbove false routes to UpdateBelow, which takes no lock flag, so the true
                // passed here has no effect on the lower section.
                SetStarProp(belowData, false, true, above, aboveLimit, below, belowLimit);
                mBelow.gameObject.SetActive(true);
                mSprites["Bg"].height = FullHeight;
            }
        }
        else if (mMode == Mode.Inlay)
        {
            DataProperty.Data aboveData, belowData;
            int above, aboveLimit, below, belowLimit;
            // Same flow as RaiseStar, except that inlay rows use the inlay lookups and titles.
            PLAYER.GetInlayExt(out above, out aboveLimit, out below, out belowLimit, out aboveData, out belowData, equipList);

            DataList nature = DataListManager.inst.GetDataList("EquipMosaicExt");
            mLabels["Title"].text = TEXT.LABEL("InlayAttachProp");

			mBelow.transform.gameObject.SetActive(true);
            if (belowData == null)
            {
                mSprites["Bg"].height = HalfHeight;

                SetInlayProp(aboveData, true, false, above, aboveLimit, below, belowLimit);
                mBelow.gameObject.SetActive(false);
            }
            else
            {
                // 加锁的只需操作下面
                if (aboveData == null)
                {
                    DataProperty.Data lockData;
                    int above2, aboveLimit2;
                    PLAYER.GetInlayExtBlock(out above2, out aboveLimit2, out lockData, equipList);

                    SetInlayProp(lockData, true, true, above2, aboveLimit2, below, belowLimit);
                }
                else
                {
                    SetInlayProp(aboveData, true, false, above, aboveLimit, below, belowLimit);
                }

                SetInlayProp(belowData, false, true, above, aboveLimit, below, belowLimit);
                mBelow.gameObject.SetActive(true);
                mSprites["Bg"].height = FullHeight;
            }
        }
    }


    /// <summary>
    /// data must not be null, since GetInt is called on it. The upper or lower flag only picks
    /// which section's labels and counts receive the values.
    /// </summary>
    private void SetStarProp(DataProperty.Data data, bool isAbove , bool isLock , int above, int aboveLimit, int below, int belowLimit)
    {
        DataProperty.DataList nature = DataProperty.DataListManager.inst.GetDataList("NatureORM");
        string hpTitle = nature.Get("PRO_MAX_HP").GetString("NameCN");
        string atkTitle = nature.Get("PRO_ATK").GetString("NameCN");
        string defTitle = nature.Get("PRO_DEF").GetString("NameCN");

        int hp = data.GetInt("PRO_MAX_HP");
        int atk = data.GetInt("PRO_ATK");
        int def = data.GetInt("PRO_DEF");

        // 上面的星级
        if (isAbove)
        {
            string word = GetStarWord(data);
            string color = GetStarColor(data);

            UpdateAbove(isLock, word, color, hpTitle, hp, atkTitle, atk, defTitle, def, above, aboveLimit);
        }
        // 无上面的星级
        else
        {
            string word = GetStarWord(data);
            string color = GetStarColor(data);
            UpdateBelow(word, color, hpTitle, hp, atkTitle, atk, defTitle, def, below, belowLimit);
        }
    }

    /// <summary>
    /// Same as SetStarProp, except that the title comes from GetInlayWord; the background colour
    /// still comes from GetStarColor.
    /// </summary>
    private void SetInlayProp(DataProperty.Data data, bool isAbove, bool isLock, int above, int aboveLimit, int below, int belowLimit)
    {
        DataProperty.DataList nature = DataProperty.DataListManager.inst.GetDataList("NatureORM");
        string hpTitle = nature.Get("PRO_MAX_HP").GetString("NameCN");
        string atkTitle = nature.Get("PRO_ATK").GetString("NameCN");
        string defTitle = nature.Get("PRO_DEF").GetString("NameCN");

        int hp = data.GetInt("PRO_MAX_HP");
        int atk = data.GetInt("PRO_ATK");
        int def = data.GetInt("PRO_DEF");

        // 上面的星级
        if (isAbove)
        {
            string word = GetInlayWord(data);
            string color = GetStarColor(data);

            UpdateAbove(isLock, word, color, hpTitle, hp, atkTitle, atk, defTitle, def, above, aboveLimit);
        }
        // 无上面的星级
        else
        {
            string word = GetInlayWord(data);
            string color = GetStarColor(data);

            UpdateBelow(word, color, hpTitle, hp, atkTitle, atk, defTitle, def, below, belowLimit);
        }
    }

    string GetStarWord(DataProperty.Data data)
    {
        // e.g. EquipNum 4 and a star name become arguments 0 and 1 of the "AttachProp" format.
        string starStr = PLAYER.GetStarName(data.GetInt("StarLv"));
        int equipNum = data.GetInt("EquipNum");

        return string.Format(TEXT.LABEL("AttachProp"), equipNum, starStr);
    }

    string GetInlayWord(DataProperty.Data data)
    {
        // e.g. JewelLv 3 and EquipNum 4 fill "AttachInlayProp" with 4 and 3.
        int lv = data.GetInt("JewelLv");
        int equipNum = data.GetInt("EquipNum");

        return string.Format(TEXT.LABEL("AttachInlayProp"), equipNum, lv);
    }

    string GetStarColor(DataProperty.Data data)
    {
        // The FontColor column selects a quality prefix; UpdateAbove and UpdateBelow append
        // "_star" to it to form the sprite name.
        int quality = data.GetInt("FontColor");
        return COLOR_CARD.GetQualityTipTitle(quality);
    }

    private void UpdateAbove(bool isLock, string title, string tipcolor, string prop1, int value1, string prop2, int value2, string prop3, int value3, int above, int aboveLimit)
    {
        mLabels["AboveTitle"].text = title;

        Color characterColor = COLOR.WhiteColor;
        Color propColor = COLOR.EquipInfo_NormalFont;


        // Reaching the limit shows the active text; otherwise the progress text, e.g. 2 of 4
        // formats "InlayCurNum" with 2 and 4.
        if (above >= aboveLimit)
        {
            mLabels["AboveStatus"].text = TEXT.LABEL("InlayActivity");
        }
        else
        {
            mLabels["AboveStatus"].text = string.Format(TEXT.LABEL("InlayCurNum"), above, aboveLimit);
        }

        // Each line reads "+ name : value", e.g. "+ " + name + " : 120".
        mLabels["AboveProp1"].text = "+ " + prop1 + " : " + value1;
        mLabels["AboveProp2"].text = "+ " + prop2 + " : " + value2;
        mLabels["AboveProp3"].text = "+ " + prop3 + " : " + value3;

        mSprites["AboveTipbg"].spriteName = tipcolor+"_star";
    }

    private void UpdateBelow(string title, string tipcolor, string prop1, int value1, string prop2, int value2, string prop3, int value3, int below, int belowLimit)
    {
        // Same status rule as the upper section, using the lower section's counts.
        if (below >= belowLimit)
        {
            mLabels["BelowStatus"].text = TEXT.LABEL("InlayActivity");
        }
        else
        {
            mLabels["BelowStatus"].text = string.Format(TEXT.LABEL("InlayCurNum"), below, belowLimit);
        }

        mLabels["BelowTitle"].text = title;
        mLabels["BelowProp1"].text = "+ " + prop1 + " : " + value1;
        mLabels["BelowProp2"].text = "+ " + prop2 + " : " + value2;
        mLabels["BelowProp3"].text = "+ " + prop3 + " : " + value3;

        mSprites["BelowTipbg"].spriteName = tipcolor+"_star";
    }

    private void Close()
    {
        mSprites["Bg"].height = mOriginHeight;
        SetVisible(false);
    }

    protected override void OnUpdate()
    {
       // Checked every frame, so any left press closes the tip, including one on the tip itself.
       if (Input.GetMouseButtonDown(0))
        {
            Close();
        }
       
    }

}
