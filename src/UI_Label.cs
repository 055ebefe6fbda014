using UnityEngine;

// A label that shows the text of a TEXT.LABEL key (missing from the tree).
public class UI_Label : MonoBehaviour
{
    public string key;

    void Start()
    {
        if (!string.IsNullOrEmpty(key)) SetText(key);
    }

    public void SetText(string key)
    {
        this.key = key;
        if (enabled) GetComponent<UILabel>().text = TEXT.LABEL(key);
    }
}
