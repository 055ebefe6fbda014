/*
 * Registers the fade panel on awake and starts a fade with two 0.5 values.
 */
using UnityEngine;

public class Panel_Fade : IPanel
{
    public bool isFadeEnd
    {
        get
        {
            return m_fadeState.IsShow();
        }
    }

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Fade>(this);
        EnableFade(0.5f, 0.5f);
    }
}
