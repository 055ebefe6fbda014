// One plain (non-component) instance of T.
public class PlainSingleton<T> where T : class, new()
{
    static T mInstance;

    public static T instance
    {
        get
        {
            if (mInstance == null) mInstance = new T();
            return mInstance;
        }
    }
}
