using UnityEngine;

/// <summary>
/// One page of the pet book shelf; it holds PerPage book slots.
/// </summary>
public class ListItem_PetBookPage : MonoBehaviour
{
    public const int PerPage = 15;

    void Awake()
    {
        if (GetComponentsInChildren<ListItem_PetBookShelfItem>().Length > 0)
            return;
        for (int i = 0; i < PerPage; i++)
            UI.CreateListItem<ListItem_PetBookShelfItem>(transform);
    }
}
