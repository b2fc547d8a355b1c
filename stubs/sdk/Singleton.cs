// Stand-in for the SDK's singleton holder: one instance of T.
public class Singleton<T> where T : new()
{
    private static readonly T instance_ = new T();

    public static T Instance
    {
        get { return instance_; }
    }
}
