using UnityEngine;

// An icon that Panel_NoticeAbove draws over a notice's text: its sprite name and place (missing from the tree).
public class IconInfo
{
    public string Name;
    public Vector3 Pos;
}
