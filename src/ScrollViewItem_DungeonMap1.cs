/*
 * Adds no members; it has the same map page behaviour as its base class.
 */
using UnityEngine;

public class ScrollViewItem_DungeonMap1 : ScrollViewItem_DungeonMap
{

}
