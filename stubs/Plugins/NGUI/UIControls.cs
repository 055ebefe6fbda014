// Stand-in for NGUI's controls: UIWidgetContainer, UIButton, UIButtonScale, UIToggle, UIInput,
// UIProgressBar, UISlider, UIScrollBar, UIPopupList. They keep their value and fire their
// onClick/onChange/onSubmit lists (with their static current set) as NGUI does.
using System.Collections.Generic;
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UIButton : UIWidgetContainer
{
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public GameObject tweenTarget;
    public string normalSprite;
    bool mEnabled = true;

    public bool isEnabled
    {
        get { return enabled && mEnabled; }
        set { mEnabled = value; }
    }

    void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        EventDelegate.Execute(onClick);
        current = null;
    }
}

/// <summary>
/// Only holds its settings here; NGUI's UIButtonScale tweens the scale of tweenTarget to hover and
/// pressed.
/// </summary>
public class UIButtonScale : MonoBehaviour
{
    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;
}

public class UIToggle : UIWidgetContainer
{
    public delegate bool Validate(bool choice);

    public static BetterList<UIToggle> list = new BetterList<UIToggle>();
    public static UIToggle current;

    public int group;
    public UIWidget activeSprite;
    public bool startsActive;
    public bool optionCanBeNone;
    public bool instantTween;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public Validate validator;
    bool mIsActive = true;
    bool mStarted;

    public bool value
    {
        get { return mStarted ? mIsActive : startsActive; }
        set
        {
            if (!mStarted) startsActive = value;
            else if (group == 0 || value || optionCanBeNone) Set(value);
        }
    }

    public bool isChecked { get { return value; } set { this.value = value; } }

    public static UIToggle GetActiveToggle(int group)
    {
        for (int i = 0; i < list.size; ++i)
        {
            UIToggle t = list[i];
            if (t != null && t.group == group && t.mIsActive) return t;
        }
        return null;
    }

    void OnEnable() { list.Add(this); }
    void OnDisable() { list.Remove(this); }

    void Start()
    {
        if (mStarted) return;
        mIsActive = !startsActive;
        mStarted = true;
        Set(startsActive);
    }

    void OnClick()
    {
        if (enabled) value = !value;
    }

    void Set(bool state)
    {
        if (validator != null && !validator(state)) return;
        if (!mStarted)
        {
            mIsActive = state;
            startsActive = state;
            if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
            return;
        }
        if (mIsActive == state) return;
        if (group != 0 && state)
        {
            for (int i = 0; i < list.size; )
            {
                UIToggle cb = list[i];
                if (cb != this && cb.group == group) cb.Set(false);
                if (list.size != 0 && i < list.size && list[i] != cb) continue;
                ++i;
            }
        }
        mIsActive = state;
        // Alpha jumps at once here whatever instantTween says; NGUI fades activeSprite with a
        // tween unless instantTween is set.
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        if (current == null)
        {
            UIToggle tog = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = tog;
        }
    }
}

public class UIInput : MonoBehaviour
{
    public delegate char OnValidate(string text, int charIndex, char addedChar);
    public enum InputType { Standard, AutoCorrect, Password }
    public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

    public static UIInput current;
    public static UIInput selection;

    public UILabel label;
    public InputType inputType;
    public KeyboardType keyboardType;
    public int characterLimit;
    public Color activeTextColor = Color.white;
    public OnValidate onValidate;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public System.Action OnPressEvent;
    string mValue = "";
    string mDefaultText = "";

    public string defaultText
    {
        get { return mDefaultText; }
        set { mDefaultText = value ?? ""; if (mValue.Length == 0 && label != null) label.text = mDefaultText; }
    }

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            if (label != null) label.text = mValue.Length > 0 ? mValue : mDefaultText;
            if (current == null)
            {
                current = this;
                EventDelegate.Execute(onChange);
                current = null;
            }
        }
    }

    public string text { get { return value; } set { this.value = value; } }

    public bool isSelected
    {
        get { return selection == this; }
        set { selection = value ? this : (selection == this ? null : selection); }
    }

    void OnPress(bool pressed)
    {
        if (pressed && OnPressEvent != null) OnPressEvent();
    }

    void OnSelect(bool selected) { isSelected = selected; }

    public void Submit()
    {
        if (current != null) return;
        current = this;
        EventDelegate.Execute(onSubmit);
        current = null;
    }

    public void RemoveFocus() { isSelected = false; }
}

public class UIProgressBar : UIWidgetContainer
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
    public static UIProgressBar current;

    public UIWidget foregroundWidget;
    public UIWidget backgroundWidget;
    public UIWidget thumb;
    public FillDirection fillDirection;
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float mValue = 1f;

    public float value
    {
        get
        {
            return numberOfSteps > 1 ? (float)System.Math.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue;
        }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            UIBasicSprite fg = foregroundWidget as UIBasicSprite;
            // Only a Filled foreground sprite is updated here, and thumb never moves; NGUI also
            // resizes other foreground widgets and places the thumb.
            if (fg != null && fg.type == UIBasicSprite.Type.Filled) fg.fillAmount = v;
            if (current == null)
            {
                current = this;
                EventDelegate.Execute(onChange);
                current = null;
            }
        }
    }

    public float alpha { get { return foregroundWidget != null ? foregroundWidget.alpha : 1f; } set { if (foregroundWidget != null) foregroundWidget.alpha = value; } }
    /// <summary>
    /// Empty here; NGUI's ForceUpdate redraws the foreground and thumb for the current value.
    /// </summary>
    public void ForceUpdate() { }
}

public class UISlider : UIProgressBar
{
    public float sliderValue { get { return value; } set { this.value = value; } }
}

public class UIScrollBar : UISlider
{
    public float barSize = 1f;
}

public class UIPopupList : UIWidgetContainer
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<object> itemData = new List<object>();
    public UILabel textLabel;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            if (textLabel != null) textLabel.text = value;
            if (current == null)
            {
                current = this;
                EventDelegate.Execute(onChange);
                current = null;
            }
        }
    }

    public string selection { get { return value; } set { this.value = value; } }

    // As NGUI: once started, the chosen item (or the first) is set again, and onChange hears it.
    void Start()
    {
        string s = string.IsNullOrEmpty(mSelectedItem) && items.Count > 0 ? items[0] : mSelectedItem;
        mSelectedItem = null;
        if (s != null) value = s;
    }
    public object data { get { int i = items.IndexOf(mSelectedItem); return i >= 0 && i < itemData.Count ? itemData[i] : null; } }
    public void AddItem(string text) { items.Add(text); itemData.Add(null); }
    public void AddItem(string text, object data) { items.Add(text); itemData.Add(data); }
    public void Clear() { items.Clear(); itemData.Clear(); }
}
