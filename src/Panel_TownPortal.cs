// Stands in for the missing Panel_TownPortal: the town portal list.
using UnityEngine;

public class Panel_TownPortal : IPanel
{
}
