// The project's Panel_ChrismasGift (missing from the tree): the detail of a Christmas gift item
// (name and description) opened from its item slot.
using UnityEngine;
using Share;

public class Panel_ChrismasGift : IPanel
{
    UILabel mName, mDesc;

    protected override void OnAwake()
    {
        UI.AddPanel<Panel_ChrismasGift>(this);
        mName = transform.Find("Label_Name").GetComponent<UILabel>();
        mDesc = transform.Find("Label_Desc").GetComponent<UILabel>();
        UIEventListener.Get(transform.Find("Sprite_Close").gameObject).onClick = OnCloseClick;
    }

    public void Init(CardInfo card)
    {
        mName.text = card.Name;
        mDesc.text = card.Describe;
    }

    void OnCloseClick(GameObject go)
    {
        SetVisible(false);
    }
}
