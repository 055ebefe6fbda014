using UnityEngine;

public class ListItem_EquipRaiseStar : MonoBehaviour
{
}
