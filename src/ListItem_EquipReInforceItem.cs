using UnityEngine;

public class ListItem_EquipReInforceItem : MonoBehaviour
{
}
