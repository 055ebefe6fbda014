// One sub-quest NPC bar of Panel_NPCHistory (wired in its prefab).
using UnityEngine;

public class ListItem_NPCHistory : MonoBehaviour
{
    public UILabel npcName;
    public UISprite npcIcon;
    public UISprite icon;
    public UISprite spriteBG;
}
