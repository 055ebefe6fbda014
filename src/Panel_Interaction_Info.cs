// The name and words of the NPC being talked to.
using UnityEngine;

public class Panel_Interaction_Info : IPanel
{
    protected override void OnAwake()
    {
        UI.AddPanel<Panel_Interaction_Info>(this);
    }

    public void Init(string npcName, string words)
    {
        var labels = UI.GetUIElement<UILabel>(transform);
        labels["Name"].text = npcName;
        labels["Words"].text = words;
    }
}
