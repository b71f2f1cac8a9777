// A plain stand-in for the Unity engine, written from what the game's scripts call:
// objects, components, transforms and the scene they live in.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var copy = Instantiate(original, (Transform)null);
        var transform = (copy as GameObject)?.transform ?? (copy as Component).transform;
        transform.position = position;
        transform.rotation = rotation;
        return copy;
    }

    public static T Instantiate<T>(T original, Transform parent) where T : Object
    {
        var source = original as GameObject ?? (original as Component).gameObject;
        var copy = source.CopyTo(parent);
        return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
    }

    /// <summary>
    /// Unity defers destruction to the end of the frame and also destroys a component passed to it.
    /// Here a GameObject and its children leave the scene at once, and anything else is ignored.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj is GameObject gameObject)
            foreach (var t in gameObject.transform.Tree()) GameObject.scene.Remove(t.gameObject);
    }

    internal Object Copy() => (Object)MemberwiseClone();
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new List<GameObject>();
    internal List<Component> components = new List<Component>();
    public string tag = "Untagged";
    public Transform transform;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        scene.Add(this);
    }

    internal bool active => activeSelf && scene.Contains(this) && (transform.parent == null || transform.parent.gameObject.active);

    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        if (component is Transform t)
        {
            components.Remove(transform);
            transform = t;
        }
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public bool CompareTag(string tag) => this.tag == tag;

    public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.active);

    // Copies the object with its components and children; the copy itself is active.
    internal GameObject CopyTo(Transform parent)
    {
        // The copy keeps the source's name, where Unity's Instantiate appends (Clone), so Find by
        // the original name can return a copy.
        var copy = new GameObject(name) { tag = tag };
        copy.components = components.Select(c => (Component)c.Copy()).ToList();
        copy.components.ForEach(c => c.gameObject = copy);
        copy.transform = copy.GetComponent<Transform>();
        copy.transform.children = new List<Transform>();
        copy.transform.parentField = parent;
        parent?.children.Add(copy.transform);
        foreach (var child in transform.children)
            child.gameObject.CopyTo(copy.transform).activeSelf = child.gameObject.activeSelf;
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T[] GetComponentsInChildren<T>() =>
        transform.Tree().Where(t => t.gameObject.active).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

    public bool CompareTag(string tag) => gameObject.CompareTag(tag);
}

public class MonoBehaviour : Component
{
    internal bool started;

    public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

    // Calls a message method by name, private ones too, as Unity does.
    internal void Send(string message, object argument = null)
    {
        var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument });
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

// Position and rotation are kept relative to the parent; there is no scale.
public class Transform : Component
{
    internal Transform parentField;
    internal List<Transform> children = new List<Transform>();
    internal Quaternion localRotation = Quaternion.identity;
    public Vector3 localPosition;

    public Transform parent
    {
        get => parentField;
        set
        {
            var (p, r) = (position, rotation);
            parentField?.children.Remove(this);
            parentField = value;
            value?.children.Add(this);
            (position, rotation) = (p, r);
        }
    }

    public Vector3 position
    {
        get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
        set => localPosition = parent == null ? value : parent.rotation.inverse * (value - parent.position);
    }

    public Quaternion rotation
    {
        get => parent == null ? localRotation : parent.rotation * localRotation;
        set => localRotation = parent == null ? value : parent.rotation.inverse * value;
    }

    public Vector3 forward => rotation * Vector3.forward;

    public void Rotate(float xAngle, float yAngle, float zAngle) => localRotation *= Quaternion.Euler(xAngle, yAngle, zAngle);

    public void Rotate(Vector3 axis, float angle) => localRotation *= Quaternion.AngleAxis(angle, axis);

    public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

    public void Translate(Vector3 translation) => position += rotation * translation;

    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

    internal IEnumerable<Transform> Tree() => children.SelectMany(c => c.Tree()).Prepend(this);
}

public class RectTransform : Transform
{
}
