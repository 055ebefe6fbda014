// The effect controller put on UI particle and renderer objects.
using UnityEngine;

public class EffCtrl : MonoBehaviour
{
}
