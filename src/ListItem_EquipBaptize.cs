using UnityEngine;

public class ListItem_EquipBaptize : MonoBehaviour
{
}
