using UnityEngine;

/// <summary>
/// Once a second, switches the inventory icon sprite when the inventory holds 90 or more items, and
/// shows or hides the new-item marker from PLAYER.hasNewItem.
/// </summary>
public class InvenUpdateCheck : MonoBehaviour {

    private UISprite img;
    public GameObject newItem;

    private float m_elapsedTime = 0.0f;

	void Start () 
    {
        img = GetComponent<UISprite>();
	}

	void Update () 
    {
        m_elapsedTime += Time.deltaTime;
        // The timer is reset to 0 rather than reduced by 1, so any overshoot past one second is
        // dropped.
        if (m_elapsedTime >= 1)
        {
            m_elapsedTime = 0;
            var limited = PLAYER.inven.Count >= 90;
            if (limited)
                img.spriteName = "main_icon_inven_on";
            else
                img.spriteName = "main_icon_inven";
            newItem.SetActive(PLAYER.hasNewItem);
        }
	}
}
