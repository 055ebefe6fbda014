/*
 * Adds a GestureInputOnPhone component on wake and installs it as this object's Actor input.
 */
using UnityEngine;

public class CharacterInput : MonoBehaviour
{
    private void Awake()
    {
        this.gameObject.AddComponent<GestureInputOnPhone>();
        this.gameObject.GetComponent<Actor>().Input = this.transform.GetComponent<GestureInputOnPhone>();
    }

    public void Init()
    {
    }
}
