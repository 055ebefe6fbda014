// Stand-in for the Yunva IM SDK's ChatSingleton<T>: a lazily created MonoBehaviour singleton on its own
// kept object (its users start coroutines); Init runs once on creation.
using UnityEngine;

namespace YunvaIM
{
    public class ChatSingleton<T> : MonoBehaviour where T : ChatSingleton<T>
    {
        static T mInstance;

        public static T instance
        {
            get
            {
                if (mInstance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    mInstance = go.AddComponent<T>();
                    mInstance.Init();
                }
                return mInstance;
            }
        }

        public virtual void Init() { }
    }
}
