/*
 * Gives an effect object two ways to end: deactivating it, or destroying it outright.
 */
using UnityEngine;

public class ZooEffectEvent : MonoBehaviour 
{
    private void SetActiveFalse()
    {
        gameObject.SetActive(false);
    }

    public void DeleteEffect()
    {
        Object.Destroy(gameObject);
    }
}
