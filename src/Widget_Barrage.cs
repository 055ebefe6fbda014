/*
 * Builds one wedding barrage bubble. Init stores WeddingManager.inst, formats the sender's name
 * and message into initMessage, and picks a background frame from weddingConfig, switching on that
 * frame's effect if effects are enabled. It then calls UpdateBarrage, which reads camp-specific
 * text and icon, randomizes the font size and sizes the background around the label. UpdateBarrage
 * depends on manager and initMessage, so Init must run first.
 */
using UnityEngine;
using System.Text;
using DataProperty;
using System.Collections.Generic;

public class Widget_Barrage : MonoBehaviour 
{
	public UILabel label;
	public UISprite bg;
    public UISprite campSprite;
	public WeddingManager manager;
	public string initMessage;

    private Dictionary<int, Transform> uiEffect;

	void Awake()
	{
		label = transform.Find("Label_Message").GetComponent<UILabel>();
		bg = transform.Find("Sprite_Bg").GetComponent<UISprite>();
		campSprite = transform.Find("Sprite_Camp").GetComponent<UISprite>();

        // Effects are keyed by frame number, and only frames 1 and 2 have one, so other frames
        // show no effect.
        uiEffect = new Dictionary<int, Transform>();
        uiEffect.Add(1, transform.Find("Sprite_Bg/eff_jiehun_ui_01"));
        uiEffect.Add(2, transform.Find("Sprite_Bg/eff_jiehun_ui_02"));	
	}

	public void Init(WeddingManager.BarrageInfo info)
	{
		manager = WeddingManager.inst;
		initMessage = string.Format(TEXT.MESSAGE("BarrageText"), info.name, info.msg);

        // A frame of -1 selects the plain "Frame" key. Otherwise the number is appended: frame 2
        // reads "Frame2" and, with effects on, activates effect 2.
        if (info.frame == -1)
        {
            bg.spriteName = manager.weddingConfig.GetString("Frame");
        }
        else
        {
            StringBuilder sb = new StringBuilder("Frame");
            bg.spriteName = manager.weddingConfig.GetString(sb.Append(info.frame.ToString()).ToString());
            if (manager.isEffectOn && uiEffect.ContainsKey(info.frame))
            {
                uiEffect[info.frame].gameObject.SetActive(true);
            }            
        }

		UpdateBarrage(info.camp);
	}

	public void UpdateBarrage(int campId)
	{
		StringBuilder sb = new StringBuilder("Camp");
		// The value for a key such as "Camp1" must have at least two '|' parts: part 0 is the camp
		// sprite, and part 1 is text placed in front of initMessage.
		string[] camp = manager.weddingConfig.GetString(sb.Append(campId).ToString()).Split('|');
		campSprite.spriteName = camp[0];
		StringBuilder sb1 = new StringBuilder(camp[1]);
		label.text = sb1.Append(initMessage).ToString();
		// "Font" holds "base|spread"; for example "20|4" asks GetRandomInt for a size between 16
		// and 24. int.Parse throws on non-numeric parts.
		string[] font = manager.weddingConfig.GetString("Font").Split('|');
		int offset = int.Parse(font[0]);
		int deoffset = int.Parse(font[1]);
		label.fontSize = manager.GetRandomInt(offset - deoffset, offset + deoffset );

		// The sizes are set after the text and font size, so the background follows the final
		// label size plus 30 and 10 units of padding.
		bg.width = label.width + campSprite.width + 30;
		bg.height = label.height + 10;
	}
}
