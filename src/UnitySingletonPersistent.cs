using UnityEngine;

/// <summary>
/// The first one is kept across scene loads; a later duplicate destroys its own object.
/// </summary>
public class UnitySingletonPersistent<T> : UnitySingleton<T> where T : MonoBehaviour
{
    protected virtual void Awake()
    {
        if (Instance != this)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
