// The name, title, camp icon, gem and hp bar above an actor.
using UnityEngine;

public class ZooGauageBar : MonoBehaviour
{
    /// <summary>
    /// Added to the position passed to BindPosition; until Init runs, the offset is zero.
    /// </summary>
    private Vector3 m_offset;
    private UILabel m_name;
    private UILabel m_title;
    private UISlider m_hp;
    private UISprite m_camp;
    private UISprite m_gem;

    void Awake()
    {
        m_name = transform.Find("Name").GetComponent<UILabel>();
        m_title = transform.Find("Title").GetComponent<UILabel>();
        m_hp = transform.Find("HP").GetComponent<UISlider>();
        m_camp = transform.Find("Camp").GetComponent<UISprite>();
        m_gem = transform.Find("Gem").GetComponent<UISprite>();
    }

    public void Init(string name, string iconPath, float offsetX, float offsetY, bool isTrigger, bool isHide, int id, Color color, string campType, string title, bool isTexture, Color titleEffColor)
    {
        if (m_name == null)
            Awake(); // made under an inactive group (the title group while an arena fight hides it), it has not woken yet
        m_offset = new Vector3(offsetX, offsetY, 0f);
        m_name.text = name;
        m_name.color = color;
        // The hp bar shows only for an actor that is not a trigger and has a non-empty iconPath.
        m_hp.gameObject.SetActive(!isTrigger && !string.IsNullOrEmpty(iconPath));
        UpdateCampIcon(campType);
        ChangeTitle(title, isTexture, titleEffColor);
    }

    public void BindPosition(Vector3 pos)
    {
        transform.position = pos + m_offset;
    }

    public void ChangeTitle(string title, bool isTexture, Color titleEffColor)
    {
        // A texture title empties the label's text, yet the label stays active whenever title is
        // non-empty.
        m_title.text = isTexture ? string.Empty : title;
        m_title.gameObject.SetActive(!string.IsNullOrEmpty(title));
    }

    public void SetState(int hp, int maxHp, bool isChanged)
    {
        // Clamped to 0..1: 150 of 100 gives 1, and a maxHp of 0 gives 0.
        m_hp.value = maxHp > 0 ? Mathf.Clamp01((float)hp / maxHp) : 0f;
    }

    public void OnRevive()
    {
        m_hp.value = 1f;
    }

    public void SetCampVisible(bool visible)
    {
        m_camp.gameObject.SetActive(visible);
    }

    public void UpdateCampIcon(string resName)
    {
        m_camp.spriteName = resName;
        // A null or empty name hides the icon; SetCampVisible can switch it on again without
        // changing the sprite.
        m_camp.gameObject.SetActive(!string.IsNullOrEmpty(resName));
    }

    public void ShowGem(string gemId)
    {
        m_gem.spriteName = "gem_" + gemId;
        // Only the id "0" hides the gem, and the sprite name is still set to gem_0. A null id
        // gives gem_ and stays visible.
        m_gem.gameObject.SetActive(gemId != "0");
    }

    public void HideGem()
    {
        m_gem.gameObject.SetActive(false);
    }
}
