/*
 * Holds a card entry for a lottery slot and a turned flag that Reset clears.
 */
using UnityEngine;

public class ListItem_DungeonLettery : MonoBehaviour 
{
    Share.CardInfo myInfo;
    [HideInInspector]
    public bool isTurned = false;

    public void Init(Share.CardInfo card)
    {
        myInfo = card;
    }

    public void Reset()
    {
        isTurned = false;
    }
}
