// Stands in for the missing Panel_PlayerDetailInfo: another player's detail view (looks, equipment, stats).
using UnityEngine;

public class Panel_PlayerDetailInfo : IPanel
{
}
