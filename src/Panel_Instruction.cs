using UnityEngine;

/// <summary>A help page: a title and its text, closed by a click anywhere.</summary>
public class Panel_Instruction : IPanel
{
    private UILabel title;
    private UILabel content;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Instruction>(this);
        title = transform.Find("Label_Title").GetComponent<UILabel>();
        content = transform.Find("Label_Content").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Mask").gameObject).onClick = go => SetVisible(false);
    }

    public void Init(string titleText, string contentText)
    {
        title.text = titleText;
        content.text = contentText;
    }
}
