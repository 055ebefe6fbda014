// Stand-in for the Yunva IM SDK's ChatSingleton<T>: a plain lazily created singleton; Init runs once on creation.
namespace YunvaIM
{
    public class ChatSingleton<T> where T : class, new()
    {
        static T mInstance;

        public static T instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new T();
                    ChatSingleton<T> s = mInstance as ChatSingleton<T>;
                    if (s != null) s.Init();
                }
                return mInstance;
            }
        }

        public virtual void Init() { }
    }
}
