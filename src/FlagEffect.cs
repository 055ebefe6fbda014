// Keeps a camp battle flag above the actor that carries it.
using UnityEngine;

public class FlagEffect : MonoBehaviour
{
    public Actor Binder;
    public bool Start;

    void Update()
    {
        if (Start && Binder != null)
            transform.position = Binder.transform.position + new Vector3(0f, 2.5f, 0f);
    }
}
