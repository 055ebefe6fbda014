/*
 * Every frame, copies the public fillAmount and flip values onto the attached sprite, but only
 * while that sprite exists and is enabled.
 */
using UnityEngine;

public class UIEffect_ActiveBuff : MonoBehaviour
{
    public float fillAmount;
    public bool flip;

    private UISprite targetSprite;

    void Awake()
    {
        targetSprite = GetComponent<UISprite>();
    }

    private void Update()
    {
        if (targetSprite != null && targetSprite.enabled == true)
        {
            targetSprite.fillAmount = fillAmount;
            targetSprite.invert = flip;
        }
    }
}
