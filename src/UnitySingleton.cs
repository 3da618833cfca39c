using UnityEngine;

/// <summary>
/// Instance is the T in the scene, or a new GameObject holding one when there is none, also once
/// the old one was destroyed with its scene.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
