using UnityEngine;

public class ListItem_EquipJewel : MonoBehaviour
{
}
