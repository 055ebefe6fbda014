// The component that shader_mananger adds to a renderer for the gradient shader.
using UnityEngine;

public class PalleteManager : MonoBehaviour
{
}
