/*
 * Shows a purchase prompt for stamina or entry times, with the cost, the amount bought and a
 * remaining count, then reports yes or no. OnAwake caches the labels and buttons, and SetMessage
 * fills them from the two enums and three numbers. Captions are set as keys through each label's
 * UI_Label. OnYes and OnNo invoke the yes/no callback and then destroy the panel, while OnClose
 * invokes the plain callback and destroys it.
 */
using UnityEngine;

public enum MESSAGE_BUYTYPE
{
	DIAMOND = 0,
	GOLD
}

public enum MESSAGE_TARGETTYPE
{
	STAMINA = 0,
	ENTERTIMES
}

public class Panel_MessageBoxInfo : IPanel
{
	private UILabel m_label_cost;
	private UILabel m_label_costVal;

	private UILabel m_label_buy;
	private UILabel m_label_buyVal;

	private UILabel m_label_rest;
	private UILabel m_label_restVal;

	private UISprite m_sprite_cost;

	private GameObject m_frame_dark;
	private GameObject m_button_close;
	private GameObject m_button_yes;
	private GameObject m_button_no;

	private MessageCallback m_callback = null;
	private MessageCallback_YesNo m_callback_yesno = null;

    private UIPanel catchedPanel;
	
	protected override void OnAwake()
	{
		// find widgets.
		m_label_cost = transform.FindChild("Label_Cost").GetComponent<UILabel>();
		m_label_costVal = transform.FindChild("Label_CostVal").GetComponent<UILabel>();

		m_label_buy = transform.FindChild ("Label_Buy").GetComponent<UILabel>();
		m_label_buyVal = transform.FindChild ("Label_BuyVal").GetComponent<UILabel>();

		m_label_rest = transform.FindChild ("Label_Rest").GetComponent<UILabel>();
		m_label_restVal = transform.FindChild ("Label_RestVal").GetComponent<UILabel>();

		m_sprite_cost = transform.FindChild ("Sprite_Cost").GetComponent<UISprite>();

		m_frame_dark = transform.FindChild("Sprite_Background_Dark").gameObject;
		m_button_close = transform.FindChild("Button_Close").gameObject;
		m_button_yes = transform.FindChild("Button_Yes").gameObject;
		m_button_no = transform.FindChild("Button_No").gameObject;

        catchedPanel = GetUIPanel();

    }
	
	public void SetMessage(MESSAGE_BUYTYPE buy, MESSAGE_TARGETTYPE target, int costVal, int targetVal, int restTimeVal)
	{
		SetText (m_label_cost, "COST");

		// Picks the currency icon; a value outside the two cases leaves the sprite as it was.
		if(buy==MESSAGE_BUYTYPE.DIAMOND)
		{
			m_sprite_cost.spriteName = "diamond";
		}
		else if(buy==MESSAGE_BUYTYPE.GOLD)
		{
			m_sprite_cost.spriteName = "Glod";
		}

		// Caption keys depend on the target; the numbers are written as raw text below.
		if (target == MESSAGE_TARGETTYPE.ENTERTIMES)
		{
			SetText(m_label_buy, "BUY_ENTERTIME");
			SetText(m_label_rest, "REST_RESETTIME");
		}
		else if(target == MESSAGE_TARGETTYPE.STAMINA)
		{
			SetText(m_label_buy, "BUY_STAMINA");
			SetText(m_label_rest, "REST_BUYTIME");
		}
		
		m_label_costVal.text = costVal.ToString();
		// A targetVal of zero or less leaves the amount blank instead of showing 0.
		if (targetVal > 0)
			m_label_buyVal.text = targetVal.ToString ();
		else
			m_label_buyVal.text = string.Empty;
		
		m_label_restVal.text = restTimeVal.ToString ();
	}
	
	/// <summary>
	/// Requires a UI_Label component on the same object as label; the key goes to its SetText.
	/// </summary>
	public void SetText(UILabel label, string key)
	{
		UI_Label render = label.transform.GetComponent<UI_Label> ();
		render.SetText(key);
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
        
		// Callback first, then destroy, so the callback runs while the panel still exists.
		Destroy(gameObject);
	}
	
	public void OnNo()
	{
		if (m_callback_yesno != null)
		{
			m_callback_yesno(false);
		}
        
		Destroy(gameObject);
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
