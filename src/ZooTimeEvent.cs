/*
 * Deactivates its GameObject once firedTime seconds have passed since it was last enabled or Init
 * was called, but only when autoSetActiveFalse is set.
 */
using UnityEngine;
using DataProperty;

public class ZooTimeEvent : MonoBehaviour
{
    public float firedTime;
    public bool autoSetActiveFalse;

    float startTime;

	// Use this for initialization
    public void Init()
    {
        startTime = Time.time;	
    }

    void OnEnable()
    {
        Init();
    }
	
    void Update()
    {
        if (Time.time - startTime > firedTime && autoSetActiveFalse)
            gameObject.SetActive(false);
    }
}
