/// <summary>
/// 单例: 第一次访问 Instance 时创建
/// </summary>
public class Singleton<T> where T : new()
{
    private static T msInstance;

    public static T Instance
    {
        get
        {
            // The instance is built on the first read of Instance and reused by every later read.
            if (msInstance == null)
            {
                msInstance = new T();
            }
            return msInstance;
        }
    }
}
