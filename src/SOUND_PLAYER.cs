/*
 * Component that keeps its game object alive across scene loads.
 */
using UnityEngine;

public class SOUND_PLAYER : MonoBehaviour
{
    void Awake()
    {
        GameObject.DontDestroyOnLoad(this);
    }
}
