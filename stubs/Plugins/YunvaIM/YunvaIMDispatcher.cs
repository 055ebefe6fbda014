// Stand-in for the Yunva IM SDK's native callback thread: a hidden object that hands the IM
// service's replies to the listeners on the main thread, once a frame.
using UnityEngine;

namespace YunvaIM
{
    public class YunvaIMDispatcher : MonoBehaviour
    {
        static YunvaIMDispatcher current;

        public static void Ensure()
        {
            if (current != null) return;
            GameObject go = new GameObject("YunvaIMDispatcher");
            Object.DontDestroyOnLoad(go);
            current = go.AddComponent<YunvaIMDispatcher>();
        }

        void Update()
        {
            YunVaImInterface.Dispatch();
        }
    }
}
