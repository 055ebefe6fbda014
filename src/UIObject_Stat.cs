/*
 * Shows a character's stat panel that slides in and out horizontally. Awake caches the labels by
 * name, builds the two HOTween targets and fills the fixed caption labels from localized text.
 * Show writes the value labels and slides the panel back into view if it was hidden. Hide slides
 * it off to the left.
 */
using System.Collections.Generic;
using UnityEngine;
using Message.Server.Barrack.Protocol.Client;
using Holoville.HOTween;

public class UIObject_Stat : MonoBehaviour
{
    private Dictionary<string, UILabel> labels;
    private Transform catchedTransform;
    private TweenParms showTween;
    private TweenParms hideTween;
    #region TweenPos

    private Vector3 hidePos = new Vector3(-400, 0, 0);
    private Vector3 showPos = Vector3.zero;

    #endregion

    #region StateFlags
    /// <summary>
    /// Starts true to match the panel's initial on-screen position, so the first Show does not
    /// tween.
    /// </summary>
    private bool isShow = true;
    #endregion

    #region UnityMethods

    private void Awake()
    {
        catchedTransform = transform;

        labels = UI.GetUIElement<UILabel>(catchedTransform);


        showTween = new TweenParms().Prop("localPosition", showPos);
        hideTween = new TweenParms().Prop("localPosition", hidePos);

        UpdateKeyLabel();
    }

    #endregion
    #region PublicMethod

    private void UpdateKeyLabel()
    {
        // Only labels whose name contains "key" are captions. The localization key is the name
        // with every "key" removed, e.g. "ATKkey" looks up "ATK". An empty translation leaves the
        // label's existing text.
        labels.Keys.ForEach(key =>
        {
            if(key.Contains("key") )
            {
                
                string cache = key.Replace("key", string.Empty);
                string text = TEXT.LABEL(cache);
                if (text != string.Empty)
                {
                    labels[key].text = text;
                }
            }
        });
    }

    private void UpdateValueLabel(int attackMax, int attackMin, int armor, int hp_max, int hp_gen, int hitRate, int dodge, int criticalRate, int criticalRatio, int attack_speed)
    {
        // Shown as "min-max", e.g. min 12 and max 20 give "12-20".
        labels["ATKvalue"].text = attackMin.ToString() + "-" + attackMax.ToString();
        labels["DEFvalue"].text = armor.ToString();
        labels["MaxHPvalue"].text = hp_max.ToString();
        labels["RHPvalue"].text = hp_gen.ToString();
        // The stat is turned into attacks per second with two decimals, e.g. 800 gives "1.25". A
        // zero value divides in float, giving Infinity rather than throwing.
        labels["ASPDvalue"].text = (1000f / attack_speed).ToString("f2");
    }

    #endregion
    #region UI Methods

    public void Show(PKS_BC_CHARACTER_INFO charInfo)
    {
    }

    public void Show(int attackMax, int attackMin, int armor, int hp_max, int hp_gen, int hitRate, int dodge, int criticalRate, int criticalRatio, int attack_speed)
    {
        UpdateValueLabel(attackMax, attackMin, armor, hp_max, hp_gen, hitRate, dodge, criticalRate, criticalRatio, attack_speed);
        if (!isShow)
        {
            // The flag changes as soon as the 0.3 second tween starts, so another Show or Hide
            // during the motion is judged by the new flag.
            HOTween.To(catchedTransform, 0.3f, showTween);

            isShow = true;
        }
    }

    public void Hide()
    {
        if (isShow)
        {
            HOTween.To(catchedTransform, 0.3f, hideTween);

            isShow = false;
        }
    }

    #endregion
}
