// Stands in for the missing ListItem_Buff: a buff icon of the buff list.
using UnityEngine;

public class ListItem_Buff : MonoBehaviour
{
}
