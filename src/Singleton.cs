// One MonoBehaviour of T, found in the scene or made on first use and kept across scenes.
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T mInst;

    public static T inst
    {
        get
        {
            if (mInst == null)
            {
                mInst = (T)Object.FindObjectOfType(typeof(T));
                if (mInst == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    Object.DontDestroyOnLoad(go);
                    mInst = go.AddComponent<T>();
                }
            }
            return mInst;
        }
    }

    void Awake()
    {
        if (mInst == null) mInst = this as T;
        InitAwake();
    }

    void OnDestroy()
    {
        if (mInst == this) mInst = null;
    }

    protected virtual void InitAwake() { }
}
