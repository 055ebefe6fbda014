/*
 * Adds a checkbox to the yes/no message box and reports its state together with the answer.
 * OnAwake runs the base setup first and then finds the toggle and its caption. BindCallback stores
 * the callback and sets the toggle's starting state. The overridden hooks read the toggle at click
 * time, after any base yes/no callbacks and before the base class destroys the panel.
 */
using UnityEngine;

public delegate void MessageCallbackCheckbox(bool isYes);

public class Panel_MessageBoxCheckBox : Panel_MessageBox
{
    private UILabel checkbox_message;
    private UIToggle myTog;
    private MessageCallback_YesNoCheckbox m_callback_yesnoCheckbox = null;

    protected override void OnAwake()
    {
        base.OnAwake();
        myTog = transform.FindChild("Toggle").GetComponent<UIToggle>();
        checkbox_message = transform.FindChild("Label_CheckBox").GetComponent<UILabel>();
    }

    public void SetCheckboxText(string msg)
    {
        checkbox_message.text = msg;
    }

    /// <summary>
    /// Each call also resets the toggle, to unchecked unless isChecked is given.
    /// </summary>
    public void BindCallback(MessageCallback_YesNoCheckbox callback, bool isChecked = false)
    {
        m_callback_yesnoCheckbox = callback;
        myTog.value = isChecked;
    }

    protected override void OnClickYes()
    {
        if (m_callback_yesnoCheckbox != null)
        {
            m_callback_yesnoCheckbox(true, myTog.value);
        }
    }
    protected override void OnClickNo()
    {
        if (m_callback_yesnoCheckbox != null)
        {
            m_callback_yesnoCheckbox(false, myTog.value);
        }
    }
}
