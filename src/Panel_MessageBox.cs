/*
 * Shows a modal message in a layout chosen by MESSAGETYPE and passes the player's answer to
 * whichever callbacks were bound. OnAwake caches the widgets and the clip panel, and SetMessage
 * then picks the buttons and panel height for the type. OnYes and OnNo run the yes/no callbacks,
 * then the virtual OnClickYes/OnClickNo hooks, and then destroy the panel. OnClose runs the plain
 * callback and destroys it. Subclasses extend the answer path through the two hooks.
 */
using UnityEngine;

public delegate void MessageCallback();
public delegate void MessageCallback_YesNo(bool isYes);
/// <summary>
/// param is the integer stored by BindCallback, handed back unchanged with either answer.
/// </summary>
public delegate void MessageCallback_YesNoParam(bool isYes, int param);
public delegate void MessageCallback_YesNoCheckbox(bool isYes, bool isCheck);

/// <summary>
/// Each callback kind has its own field, so binding both a yes/no and a yes/no-with-param callback
/// makes OnYes and OnNo invoke both, plain one first.
/// </summary>
public class Panel_MessageBox : IPanel
{
    private UILabel m_label_message;

    private GameObject m_frame_dark;
    private GameObject m_button_close;
    private GameObject m_button_yes;
    private GameObject m_button_no;

    private MESSAGETYPE m_type = MESSAGETYPE.INFO;
    private MessageCallback m_callback = null;
    private MessageCallback_YesNo m_callback_yesno = null;
    private MessageCallback_YesNoParam m_callback_yesnoParam = null;
    private int myParam;

    /// <summary>
    /// Cached in OnAwake; SetMessage writes its clip region, so SetMessage must not run before
    /// OnAwake.
    /// </summary>
    private UIPanel catchedPanel;

    protected override void OnAwake()
    {
        // find widgets.
        m_label_message = transform.FindChild("Label_Message").GetComponent<UILabel>();
        m_frame_dark = transform.FindChild("Sprite_Background_Dark").gameObject;
        m_button_close = transform.FindChild("Button_Close").gameObject;
        m_button_yes = transform.FindChild("Button_Yes").gameObject;
        m_button_no = transform.FindChild("Button_No").gameObject;
        UIEventListener.Get(m_button_close).onClick = go => OnButtonClose();
        // Default captions; a later SetYesNoMsgKey call replaces them.
        SetYesNoMsgKey("MESSAGE_YES", "MESSAGE_NO");

        catchedPanel = GetUIPanel();
    }

    public void SetYesNoMsgKey(string yesKey, string noKey)
    {
        // The arguments go to each button's child UI_Label through SetText, not into a UILabel's
        // text directly.
        UI_Label yesL = m_button_yes.transform.Find("Label").GetComponent<UI_Label>();
        UI_Label noL = m_button_no.transform.Find("Label").GetComponent<UI_Label>();
        yesL.SetText(yesKey);
        noL.SetText(noKey);
    }

    public void SetMessage(MESSAGETYPE type, string message)
    {
        m_type = type;

        // 종류에 따른 변경점.
        if (m_type == MESSAGETYPE.ALERT)
        {
            m_button_yes.SetActive(false);
            m_button_no.SetActive(false);
            m_button_close.SetActive(false);
            m_frame_dark.SetActive(true);

            catchedPanel.baseClipRegion = new Vector4(0, 0, 396, 267);
        }
        else if (m_type == MESSAGETYPE.YESNO)
        {
            m_button_yes.SetActive(true);
            m_button_no.SetActive(true);
            m_button_close.SetActive(false);
            m_frame_dark.SetActive(true);

            // YESNO gets the taller clip region, 330 against 267 for the other types.
            catchedPanel.baseClipRegion = new Vector4(0, 0, 396, 330);
        }
        else
        {
            m_button_yes.SetActive(false);
            m_button_no.SetActive(false);
            m_button_close.SetActive(true);
            m_frame_dark.SetActive(false);

            catchedPanel.baseClipRegion = new Vector4(0, 0, 396, 267);
        }

        // 공통 변경점.
        if(m_label_message != null)
        {
            m_label_message.text = message;
        }
    }

    public void BindCallback(MessageCallback callback)
    {
        m_callback = callback;
    }

    public void BindCallback(MessageCallback_YesNo callback)
    {
        m_callback_yesno = callback;
    }

    public void BindCallback(MessageCallback_YesNoParam callback, int param)
    {
        m_callback_yesnoParam = callback;
        myParam = param;
    }

    /// <summary>
    /// Hook for subclasses; runs after the bound callbacks and before the panel is destroyed.
    /// </summary>
    protected virtual void OnClickYes()
    {
    }

    protected virtual void OnClickNo()
    {
    }

    public void OnYes()
    {
        if (m_callback_yesno != null)
        {
            m_callback_yesno(true);
        }
        if (m_callback_yesnoParam != null)
        {
            m_callback_yesnoParam(true, myParam);
        }
        this.OnClickYes();
        // Destroyed only after every callback and hook has run, so they still see the live panel.
        Destroy(gameObject);
    }

    public void OnNo()
    {
        if (m_callback_yesno != null)
        {
            m_callback_yesno(false);
        }
        if (m_callback_yesnoParam != null)
        {
            m_callback_yesnoParam(false, myParam);
        }
        this.OnClickNo();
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

    // set label size to view long text.
    public void SetFontSize(int size)
    {
        m_label_message.fontSize = size;
    }
}
