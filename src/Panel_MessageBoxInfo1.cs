/*
 * Shows a yes/no message whose text can carry inline icons, plus an optional toggle. Each icon is
 * written in the message as '%' followed by a four-character sprite name. SetMessage calls
 * InitLayout1, which swaps each marker for eight spaces, may insert line breaks, records an icon
 * position per marker, and returns the text to display. CreateIcons then clones the icon template
 * at each recorded position. Widths come from NGUIText.CalculatePrintedSize, with each measured
 * string also written into tempLabel, so every helper overwrites tempLabel. Answers call
 * SetVisible rather than Destroy.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void MessageCallback_Toggle(bool obj);

public class Panel_MessageBoxInfo1 : IPanel
{
    private UILabel m_label_message;
    private UIToggle m_toggle;

    private GameObject m_frame_dark;
	private GameObject m_button_close;
	private GameObject m_button_yes;
	private GameObject m_button_no;

	private MessageCallback m_callback = null;
	private MessageCallback_YesNo m_callback_yesno = null;
    private MessageCallback_Toggle m_callback_toggle = null;

    private UIPanel catchedPanel;

    /// <summary>
    /// Template sprite cloned once per icon by CreateIcons.
    /// </summary>
    UISprite icoPrefab;
    UILabel tempLabel;
    /// <summary>
    /// Printed size of the eight-space placeholder, set by InitLayout1; CreateIcons uses it, so it
    /// needs InitLayout1 to have run first.
    /// </summary>
    Vector3 spaceSize;

    /// <summary>
    /// Keyed by the 4-character sprite name; InitLayout1 appends the marker index so repeated icons stay distinct.
    /// </summary>
    Dictionary<string, Vector3> icoPosList = new Dictionary<string, Vector3>();
    /// <summary>
    /// Only InitLayout uses this, in its right-edge check.
    /// </summary>
    int icoWidth = 30;

    /// <summary>
    /// Vertical icon offsets used by InitLayout1: firLine for a label taller than 32, single for a
    /// shorter one, secLine when the icon falls onto a wrapped line (CalSize also returns secLine).
    /// </summary>
    int firLineOffsetY = 20;
    int secLineOffsetY = -10;
    int singleLineOffsetY = 3;

    protected override void OnAwake()
	{
		// find widgets.
		m_label_message = transform.FindChild("Label_Message").GetComponent<UILabel>();
        tempLabel = transform.FindChild("Label_Temp").GetComponent<UILabel>();

        icoPrefab = transform.FindChild("Sprite_ICO").GetComponent<UISprite>();

        m_toggle = transform.FindChild("Toggle").GetComponent<UIToggle>();

        m_frame_dark = transform.FindChild("Sprite_Background_Dark").gameObject;
		m_button_close = transform.FindChild("Button_Close").gameObject;
		m_button_yes = transform.FindChild("Button_Yes").gameObject;
		m_button_no = transform.FindChild("Button_No").gameObject;

        catchedPanel = GetUIPanel();
    }

	public void SetYesNoMsgKey(string yesKey, string noKey)
    {
        UI_Label yesL = m_button_yes.transform.Find("Label").GetComponent<UI_Label>();
        UI_Label noL = m_button_no.transform.Find("Label").GetComponent<UI_Label>();
        yesL.SetText(yesKey);
        noL.SetText(noKey);
    }

    /// <summary>
    /// The toggle is only ever switched on here, never off, so a true from an earlier call stays.
    /// </summary>
    public void SetMessage(string message , bool isUseToggle)
    {
		m_button_yes.SetActive(true);
		m_button_no.SetActive(true);
		m_button_close.SetActive(false);
		m_frame_dark.SetActive(true);
        catchedPanel.baseClipRegion = new Vector4(0, 0, 486, 330);

        if (isUseToggle)
        {
            m_toggle.gameObject.SetActive(true);
        }

        // 공통 변경점.
        if (m_label_message != null)
        {
            // InitLayout1 reads the label height after this raw text is assigned, then the
            // laid-out text replaces it.
            m_label_message.text = message;
            string msg1 = InitLayout1(message);
            m_label_message.text = msg1;
            // Each call instantiates one new sprite per entry in icoPosList.
            CreateIcons();
        }
    }

    public void BindCallback(MessageCallback_Toggle callback)
    {
        m_callback_toggle = callback;
    }

    public void BindCallback(MessageCallback callback)
    {
        m_callback = callback;
    }
	
	public void BindCallback(MessageCallback_YesNo callback)
	{
		m_callback_yesno = callback;
	}
	
	public void OnYes()
    {
        if(m_callback_yesno != null)
        {
            m_callback_yesno(true);
        }
		// Panel is hidden through SetVisible, not destroyed, after the callback.
		SetVisible(false, false);
	}

	public void OnNo()
	{
		if (m_callback_yesno != null)
		{
			m_callback_yesno(false);
        }
		SetVisible(false, false);
    }

    public void OnToggleValChanged()
    {
        if(m_callback_toggle != null)
        {
            m_callback_toggle(m_toggle.value);
        }
    }

    /// <summary>
    /// Layout pass over the label's current text: each '%key' becomes eight spaces, and the icon x
    /// is the accumulated text width modulo the label width plus the wrap slack from
    /// GetStrTotalDiffWidth. Each full label width of text moves the icon one line down, by
    /// fontSize plus spacingY. Keys are added without an index, so a repeated icon name makes Add
    /// throw.
    /// </summary>
    void InitLayout()
    {
        icoPosList.Clear();
        string[] splits = m_label_message.text.Split(new char[] { '%' });

        string str = string.Empty;


        for (int i = 0; i < splits.Length - 1; i++)
        {
            str += splits[i];

            tempLabel.text = str;
            Vector3 textSize = NGUIText.CalculatePrintedSize(str);

            // Every '%' must be followed by at least four characters, or Substring throws
            // ArgumentOutOfRangeException.
            string key = splits[i + 1].Substring(0, 4);
            string replaceKey = "%" + key;

            m_label_message.text = m_label_message.text.Replace(replaceKey, "        ");
            float str_w = GetStrTotalDiffWidth(str, m_label_message.width);
            float offsetX = textSize.x % m_label_message.width + str_w;
            float offsetY = Mathf.FloorToInt(textSize.x / m_label_message.width) * (m_label_message.fontSize + m_label_message.spacingY);

            // An icon overrunning the right edge by more than 18 moves to x 0, and offsetY grows
            // by 1.
            if (offsetX + icoWidth > m_label_message.width + 18)
            {
                offsetX = 0;
                offsetY++;
            }

            Vector3 icoPos = new Vector3(offsetX, -offsetY, 0);
            icoPosList.Add(key, icoPos);
            splits[i + 1] = splits[i + 1].Replace(key, "        ");
        }

        CreateIcons();
    }

    /// <summary>
    /// Builds the display text and records icon positions. Segments are joined with each marker
    /// replaced by eight spaces, and a "\n" is added where a placeholder would not fit on its line.
    /// Example: "Get %Glod now" splits into "Get " and "Glod now"; if "Get " plus a placeholder
    /// fits, the icon key is "Glod0" at x = width of "Get ", and the result is "Get " + eight
    /// spaces + " now".
    /// </summary>
    private string InitLayout1(string text)
    {
        string rtnStr = string.Empty;
        icoPosList.Clear();
        string[] splits = text.Split(new char[] { '%' });
        string fullText = text;
        string replaceStr = "        ";

        for (int i = 0; i < splits.Length - 1; i++)
        {
            string key = splits[i + 1].Substring(0, 4);
            string replaceKey = "%" + key;
            fullText = fullText.Replace(replaceKey, replaceStr);
        }

        tempLabel.text = fullText;

        float mLabelHeight = m_label_message.height;
        string tempStr = string.Empty;

        tempLabel.text = replaceStr;
        // Placeholder width, used in the fit test below and by CreateIcons.
        spaceSize = NGUIText.CalculatePrintedSize(replaceStr);

        for (int i = 0; i < splits.Length - 1; i++)
        {
            string key = splits[i + 1].Substring(0, 4);
            // Replace swaps every occurrence of the key in that segment, not only the leading one.
            splits[i + 1] = splits[i + 1].Replace(key, replaceStr);
            // tempStr holds the text since the last reset, including earlier placeholders, because
            // each segment was already rewritten in the previous iteration.
            tempStr += splits[i];

            tempLabel.text = tempStr;
            Vector3 textSize = NGUIText.CalculatePrintedSize(tempStr);

            float offsetX = 0;
            float offsetY = 0;

            // Accumulated text is wider than the label: CalSize, with placeholders stripped, gives
            // the last line's width and vertical offset; counting starts over.
            if (textSize.x > m_label_message.width)
            {
                tempStr = tempStr.Replace(replaceStr, string.Empty);
                Vector2 size = CalSize(tempStr);
                offsetX = size.x;
                offsetY = size.y;
                tempStr = string.Empty;
                rtnStr += splits[i];
            }
            else if (textSize.x + spaceSize.x > m_label_message.width)
            {
                offsetY = secLineOffsetY;
                tempStr = string.Empty;
                rtnStr = rtnStr + splits[i] + "\n";
            }
            else
            {
                offsetX = textSize.x;
                offsetY = mLabelHeight > 32 ? firLineOffsetY : singleLineOffsetY;
                rtnStr += splits[i];
            }

            Vector3 icoPos = new Vector3(offsetX, offsetY, 0);
            // Appending the index, e.g. "Glod0" then "Glod1", keeps repeated icons from colliding
            // in the dictionary.
            icoPosList.Add(key + i, icoPos);
        }

        // Text after the last marker is appended unchanged.
        rtnStr += splits[splits.Length - 1];
        return rtnStr;
    }

    /// <summary>
    /// Wraps str word by word at the label width, counting breaks and remembering the word that
    /// caused the last one. Returns the printed size of the text from that word onward, with y set
    /// to secLineOffsetY after exactly one break and 0 otherwise. With no break, or a break on the
    /// final word, the size is measured on an empty string.
    /// </summary>
    private Vector2 CalSize(string str)
    {
        Vector2 rtnV2 = new Vector2();
        string[] splits = str.Split(new char[] { ' ' });
        string tempStr = string.Empty;
        int index = -1;
        int line = 0;

        for (int i = 0; i < splits.Length; i++)
        {
            // Spaces are restored between words but not after the last.
            tempStr += (i != splits.Length - 1) ? splits[i] + " " : splits[i];
            tempLabel.text = tempStr;
            if (NGUIText.CalculatePrintedSize(tempStr).x > m_label_message.width)
            {
                index = i;
                line++;
                tempStr = splits[i];
            }
        }

        tempStr = string.Empty;

        if (index > -1 && index < splits.Length - 1)
        {
            for (int i = index; i < splits.Length; i++)
            {
                tempStr += (i != splits.Length - 1) ? splits[i] + " " : splits[i];
            }
        }

        tempLabel.text = tempStr;
        rtnV2 = NGUIText.CalculatePrintedSize(tempStr);
        rtnV2.y = line == 1 ? secLineOffsetY : 0;

        return rtnV2;
    }

    /// <summary>
    /// Finds where str2 must break so that str1 plus its head fits width. If str1 alone reaches
    /// width, it returns false and both entries stay null. Otherwise it adds str2 one character at
    /// a time; the first character that pushes past width splits str2 into result[0] (fits) and
    /// result[1] (rest). It returns false if all of str2 fits.
    /// </summary>
    private bool SplitStr(string str1, string str2, int width, out string[] result)
    {
        result = new string[2];
        bool isSplit = false;

        tempLabel.text = str1;
        Vector2 size = NGUIText.CalculatePrintedSize(tempLabel.text);

        if (size.x >= width)
        {
            return isSplit;
        }

        string tempStr = str1;

        tempLabel.text = str1;
        size = NGUIText.CalculatePrintedSize(tempStr);
        

        int index = -1;
        for (int i = 0; i < str2.Length; i++)
        {
            tempStr += str2.Substring(i, 1);
            tempLabel.text = tempStr;
            size = NGUIText.CalculatePrintedSize(tempStr);
            
            if (size.x > width)
            {
                isSplit = true;
                index = i;
                break;
            }
        }

        if (isSplit)
        {
            result[0] = str2.Substring(0, index);
            result[1] = str2.Substring(index, str2.Length - index);
        }

        return isSplit;
    }
    
    private void CreateIcons()
    {
        foreach(KeyValuePair<string, Vector3>icoPosPair in icoPosList)
        {
            GameObject icoObj = (GameObject)GameObject.Instantiate(icoPrefab.gameObject);
            UISprite ico = icoObj.GetComponent<UISprite>();
            // The first four characters of the key are the sprite name; this drops the index
            // suffix InitLayout1 added.
            ico.spriteName = icoPosPair.Key.Substring(0, 4);
            UISpriteData icoData = ico.atlas.GetSprite(icoPosPair.Key.Substring(0, 4));
            ico.SetDimensions(icoData.width, icoData.height);
            icoObj.transform.parent = transform;
			icoObj.transform.localScale = Vector3.one;
			// Positions are relative to the message label; the half-placeholder shift puts the
			// icon at the horizontal middle of its eight-space gap.
			icoObj.transform.localPosition = m_label_message.transform.localPosition + icoPosPair.Value + Vector3.right * spaceSize.x * 0.5f;
		}

    }

    /// <summary>
    /// Replays character-by-character wrapping at width and adds up the unused space at the end of
    /// each wrapped line. For example, with width 100, a line that measures 96 before a character
    /// that brings it to 104 adds 4, and the new line starts with that character.
    /// </summary>
    private float GetStrTotalDiffWidth(string str, float width)
    {
        float rtnVal = 0;
        Vector3 str_w = Vector3.zero;
        Vector3 temp_w = Vector3.zero;
        tempLabel.text = string.Empty;

        for (int i = 0; i < str.Length; i++)
        {
            tempLabel.text += str.Substring(i, 1);
            str_w = NGUIText.CalculatePrintedSize(tempLabel.text);
            if (str_w.x > width)
            {
                rtnVal += width - temp_w.x;
                tempLabel.text = str.Substring(i, 1);
            }
            else
                temp_w = str_w;
        }

        return rtnVal;
    }

    protected override void OnClose()
	{
		if (m_callback != null)
		{
			m_callback();
		}
        Destroy(this.gameObject);

    }
}
