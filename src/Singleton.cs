/*
 * Generic MonoBehaviour singleton. The first instance to run Awake registers itself as Instance,
 * and any later one destroys its own GameObject.
 */
using UnityEngine;

/// <summary>
/// 可重写脚本单例
/// </summary>
/// <typeparam name="T"></typeparam>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    private static T instance;
    public static T Instance
    {
        get { return instance; }
    }

    protected virtual void Awake()
    {
        if (instance != null)
            Destroy(gameObject);
        else
            instance = this as T;

        Debug.Log("-----:" + gameObject.name);
    }
    /// <summary>
    /// Instance is null until some subclass's Awake has run; this reports whether that has happened
    /// yet.
    /// </summary>
    public static bool IsInitialized
    {
        get { return instance != null; }
    }

    protected virtual void Ondestory()
    {
        if (instance == this)
            instance = null;
    }
}
