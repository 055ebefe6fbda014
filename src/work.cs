// The DecalShadow prefab's component that shader_mananger switches on.
using UnityEngine;

public class work : MonoBehaviour
{
    public void EnableShadow()
    {
        gameObject.SetActive(true);
    }
}
