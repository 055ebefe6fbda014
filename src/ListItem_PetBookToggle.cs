using UnityEngine;

/// <summary>
/// The page toggle of the pet book shelf; myIndex is its page.
/// </summary>
public class ListItem_PetBookToggle : MonoBehaviour
{
    public int myIndex;
}
