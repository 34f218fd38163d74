using UnityEngine;

/// <summary>
/// Component singleton: Instance is the last T to wake.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance = null;

    protected virtual void Awake()
    {
        Instance = this as T;
    }
}
