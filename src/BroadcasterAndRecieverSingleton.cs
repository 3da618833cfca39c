/*
 * Provides the same Start-time SubscribeToEvents hook and EventManager access, built on
 * UnitySingleton<T>, with EventSys public rather than protected.
 */
using UnityEngine;

public abstract class BroadcasterAndRecieverSingleton<T> : UnitySingleton<T> where T : MonoBehaviour
{
    public EventManager EventSys { get { return EventManager.Instance; } }

    protected virtual void Start()
    {
        SubscribeToEvents();
    }

    protected virtual void SubscribeToEvents()
    {
    }
}
