using UnityEngine;

public class ListItem_JewelDetail : MonoBehaviour
{
}
