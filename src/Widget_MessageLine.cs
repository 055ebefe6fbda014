/*
 * Shows one floating message line with an optional icon, animated as Process is fed elapsed time.
 * ShowMessage gives a centred 1.2 s line and is ignored while a delayed message is running.
 * ShowMessage_Delay must be started as a coroutine: it shows a left-aligned line with optional
 * sound and icon and an upward slide, then schedules the object's destruction. m_isTween marks a
 * delayed message as running until its icon has faded out.
 */
using UnityEngine;
using System.Collections;

public class Widget_MessageLine : MonoBehaviour
{
    private float m_show_time = 1.5f;
    private float m_fadein_time = 0.2f;
    private float m_fadeout_time = 0.3f; // line duration = showTime + fadeOutTime
    private UILabel m_label_message;//bg & message label
    private UISprite m_sprite_ico;
    private bool m_isUseFadeIn;
    private bool m_isTween;
    private Vector2 m_TweenPos;
    /// <summary>
    /// The large start value keeps Process idle until a show call resets it to 0.
    /// </summary>
    private float m_elapsed_time=1000.0f;

    private float Duration
    {
        get
        {
            return m_show_time + m_fadeout_time;
        }
    }

    public void OnInit()
    {
        m_label_message = transform.FindChild("Label_Message").GetComponent<UILabel>();
        m_sprite_ico = transform.FindChild("Sprite_Ico").GetComponent<UISprite>();
        m_label_message.alpha = 0;
        m_sprite_ico.alpha = 0;
    }

    public void Process(float deltaTime)
    {
        if (m_elapsed_time < Duration)
        {
            // Clamped to Duration so the last step lands exactly on alpha 0; up to m_show_time
            // only the fade-in pulse runs.
            m_elapsed_time = Mathf.Min(Duration, m_elapsed_time + deltaTime);
            if (m_elapsed_time <= m_show_time)
            {
                if (m_isUseFadeIn)
                {
                    // f rises over m_fadein_time and scale = 1 + 0.2·sin(πf), giving 1.0 at 0 s,
                    // 1.2 at 0.1 s and 1.0 again from 0.2 s on; the icon pulses only for a delayed
                    // message.
                    float f = Mathf.Clamp01(m_elapsed_time / m_fadein_time);
                    float scale = Mathf.Sin(Mathf.PI * f) * 0.2f + 1.0f;
                    m_label_message.transform.localScale = scale * Vector3.one;
                    if(m_isTween)
                    {
                        m_sprite_ico.transform.localScale = scale * Vector3.one;
                    }
                }
            }
            else
            {
                // E.g. show time 1.2 and fade-out 0.3: at 1.35 s f = 0.5 and alpha 0.5, and at 1.5
                // s alpha is 0.
                float f = Mathf.Clamp01((m_elapsed_time - m_show_time) / m_fadeout_time);
                m_label_message.alpha = 1.0f - f;
                m_label_message.transform.localScale = Vector3.one;
                if (m_sprite_ico.alpha >= 0)
                {
                    m_sprite_ico.alpha = 1.0f - f;
                    m_sprite_ico.transform.localScale = Vector3.one;
                    // A delayed message stops blocking new ones once the icon alpha reaches 0 at
                    // the end of the fade-out.
                    if (m_sprite_ico.alpha == 0)
                    {
                        m_isTween = false;
                    }
                }
            }
        }
    }

    public void ShowMessage(string message, bool useFadeIn)
    {
        // Otherwise the line resets to a centred layout at y -110 with no icon and a 1.2 s show
        // time.
        if (m_isTween)
        {
            return;
        }
        
        m_label_message.text = message;
        m_label_message.alpha = 1;
        m_label_message.pivot = UIWidget.Pivot.Center;
        m_label_message.transform.localPosition = Vector3.zero;
        m_sprite_ico.enabled = false;
        m_elapsed_time = 0;
        m_show_time = 1.2f;
        m_isUseFadeIn = useFadeIn;
        m_isTween = false;
        transform.localPosition = new Vector2(0f, -110.0f);
    }

    public IEnumerator ShowMessage_Delay(float time, string message, float showtime, string soundpath, string ico)
    {
        yield return new WaitForSeconds(time);
        // If a delayed message is already running nothing new is shown, but destruction is still
        // scheduled below.
        if (!m_isTween)
        {
            if (soundpath != null)
            {
                SOUND.PlaySound(soundpath);
            }
            m_label_message.text = message;
            m_label_message.alpha = 1;
            m_label_message.pivot = UIWidget.Pivot.Left;
            m_label_message.transform.localPosition = Vector3.zero;
            if (ico != null)
            {
                m_sprite_ico.spriteName = ico;
                m_sprite_ico.enabled = true;
                m_sprite_ico.alpha = 1;
                // Icon lines start further right than plain ones (-35 against -70), and both kinds
                // slide from y 145 to 162 over 0.6 s.
                transform.localPosition = new Vector2(-35.0f, 145f);
                m_TweenPos = new Vector2(-35.0f, 162f);
            }
            else
            {
                m_sprite_ico.enabled = false;
                m_sprite_ico.alpha = 0;
                transform.localPosition = new Vector2(-70.0f, 145f);
                m_TweenPos = new Vector2(-70.0f, 162f);
            }

            m_show_time = showtime;
            m_elapsed_time = 0;
            m_isUseFadeIn = true;
            m_isTween = true;
            TweenPosition.Begin(gameObject, 0.6f, m_TweenPos);
        }
        // Uses whatever m_show_time holds at this point, e.g. showtime 2 destroys the object 2.3 s
        // after the wait.
        Destroy(gameObject, m_show_time + m_fadeout_time);
    }
}
