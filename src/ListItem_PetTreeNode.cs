using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One node of the pet tree: its current pet's icon, whether the pet is held, and the toggle that
/// opens the node's pets and books.
/// </summary>
public class ListItem_PetTreeNode : MonoBehaviour
{
    private static UIToggle lastTog;
    public IPetNode node;
    private Dictionary<string, UILabel> mLabels;
    private Dictionary<string, UISprite> mSprites;

    public void Init(IPetNode node, bool playEff)
    {
        this.node = node;
        mLabels = UI.GetUIElement<UILabel>(transform);
        mSprites = UI.GetUIElement<UISprite>(transform);
        IPetInfo pet = node.CurrentPet;
        if (pet != null)
        {
            mLabels["Name"].text = pet.Name;
            mSprites["Icon"].color = pet.IsHave ? Color.white : Color.gray;
        }
        mSprites["Shadow"].enabled = node.IsShadow;
        mSprites["RedDot"].enabled = pet != null && (pet.CanGet || pet.IsCanIllusion);
        UIEventListener.Get(gameObject).onClick = OnNodeClick;
    }

    private void OnNodeClick(GameObject go)
    {
        if (node.IsShadow)
        {
            UI.FloatingBox(TEXT.MESSAGE("PetTreeLocked"));
            return;
        }
        lastTog = GetComponent<UIToggle>();
        Panel_PetTreeChildren panel = UI.GetPanel<Panel_PetTreeChildren>();
        panel.Open(node);
        panel.SetVisible(true);
    }

    /// <summary>Turns off the node toggle that was last turned on (evolution cancelled).</summary>
    public void ReSetLastTog()
    {
        if (lastTog != null)
            lastTog.value = false;
        lastTog = null;
    }
}
