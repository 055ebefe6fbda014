// Stands in for the missing Panel_LevelAfter: the level-up notice.
using UnityEngine;

public class Panel_LevelAfter : IPanel
{
}
