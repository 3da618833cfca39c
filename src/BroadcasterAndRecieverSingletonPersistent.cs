/*
 * Provides the same hook as the other two bases, on UnitySingletonPersistent<T>. Subclasses that
 * override Start must call base.Start, or SubscribeToEvents never runs.
 */
using UnityEngine;

public abstract class BroadcasterAndRecieverSingletonPersistent<T> : UnitySingletonPersistent<T> where T : MonoBehaviour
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
