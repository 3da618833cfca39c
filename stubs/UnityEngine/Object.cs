// Stand-in for Unity's engine (UnityEngine): objects, components and transforms, kept plain, with
// only the members that the game's scripts and the example call. Unity itself can't run here.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool gone;

    // A destroyed object counts as null and false, as Unity's does.
    // The stand-in itself tests for a missing object with "is null".
    internal virtual bool Gone => gone;

    public static bool operator ==(Object a, Object b) => a is null || a.Gone ? b is null || b.Gone : ReferenceEquals(a, b);

    public static bool operator !=(Object a, Object b) => !(a == b);

    public static implicit operator bool(Object o) => o != null;

    public override bool Equals(object o) => base.Equals(o);

    public override int GetHashCode() => base.GetHashCode();

    /// <summary>
    /// Takes effect at once here, where Unity waits until after the current Update loop. On a
    /// component the flag is never read, since Component.Gone asks its GameObject, so the component
    /// stays, though Unity would remove it.
    /// </summary>
    public static void Destroy(Object o) => o.gone = true;

    public static void DestroyObject(Object o) => Destroy(o);

    public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;

    public static T FindObjectOfType<T>() where T : Object
    {
        return Engine.components.Where(c => c.gameObject.activeInHierarchy).OfType<T>().FirstOrDefault();
    }
}

public class GameObject : Object
{
    public string name;
    public string tag = "Untagged";
    public readonly Transform transform;
    internal readonly List<Component> components = new List<Component>();
    internal bool kept;
    bool activeSelf = true;

    public GameObject(string name = "New Game Object")
    {
        this.name = name;
        transform = new Transform { gameObject = this };
        components.Add(transform);
        Engine.objects.Add(this);
    }

    internal override bool Gone => gone || transform.parent is not null && transform.parent.gameObject.Gone;

    public bool activeInHierarchy => activeSelf && !Gone && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

    public void SetActive(bool value) => activeSelf = value;

    // Fills the component's null UnityEvent fields, as Unity's serializer does, then calls Awake.
    public T AddComponent<T>() where T : Component
    {
        T component = System.Activator.CreateInstance<T>();
        component.gameObject = this;
        foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.FieldType == typeof(Events.UnityEvent) && field.GetValue(component) == null)
            {
                field.SetValue(component, new Events.UnityEvent());
            }
        }
        components.Add(component);
        Engine.components.Add(component);
        // Sent even on an inactive object, and no OnEnable follows; Unity defers Awake until the
        // object is active, then sends OnEnable.
        Engine.Send(component, "Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T GetComponentInChildren<T>() where T : Component
    {
        return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    /// <summary>
    /// Matches names only; Unity's Find also follows "/" paths.
    /// </summary>
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

    public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public string tag => gameObject.tag;

    internal override bool Gone => gameObject.Gone;

    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

    public void Invoke(string methodName, float time) => StartCoroutine(InvokeLater(methodName, time));

    IEnumerator InvokeLater(string methodName, float time)
    {
        yield return new WaitForSeconds(time);
        Engine.Send(this, methodName);
    }
}

// Children keep their local position and rotation, so they follow their parent.
public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;

    public Transform parent { get; private set; }

    public Vector3 position
    {
        get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent is null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
    }

    public Vector3 eulerAngles => rotation.eulerAngles;

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

    // Keeps the world position and rotation, as Unity's SetParent does by default.
    public void SetParent(Transform newParent)
    {
        Vector3 worldPosition = position;
        Quaternion worldRotation = rotation;
        // A null parent throws on the next line, and the old parent keeps this child listed;
        // Unity's SetParent accepts null and moves the child.
        parent = newParent;
        newParent.children.Add(this);
        position = worldPosition;
        rotation = worldRotation;
    }

    public void LookAt(Transform target)
    {
        Vector3 d = target.position - position;
        float degrees = 180 / System.MathF.PI;
        rotation = Quaternion.Euler(-System.MathF.Atan2(d.y, System.MathF.Sqrt(d.x * d.x + d.z * d.z)) * degrees, System.MathF.Atan2(d.x, d.z) * degrees, 0);
    }
}
