using UnityEngine;

public class ListItem_EquipRefine : MonoBehaviour
{
}
