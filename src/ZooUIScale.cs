// The launcher puts it on "UI Root" to fit the UI to the screen,
// which the fixed-size screen of this host does not need.
using UnityEngine;

public class ZooUIScale : MonoBehaviour
{
}
