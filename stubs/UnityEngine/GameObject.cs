// Stand-in for Unity's GameObject.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// An object of the scene: its components, its transform, its tag and its active state.
/// </summary>
public class GameObject : Object
{
    internal static readonly List<GameObject> all = new List<GameObject>();
    internal readonly List<Component> components = new List<Component>();
    internal bool active = true;

    public GameObject(string name)
    {
        this.name = name;
        this.transform = (Transform)this.Attach(typeof(Transform));
        all.Add(this);
    }

    /// <summary>
    /// New objects have a null tag here and accept any string, whereas Unity starts them as
    /// "Untagged" and throws on a tag that is not defined.
    /// </summary>
    public string tag
    {
        get; set;
    }

    public Transform transform
    {
        get;
    }

    public bool activeSelf
    {
        get
        {
            return this.active;
        }
    }

    /// <summary>
    /// This is internal here, while Unity exposes activeInHierarchy publicly.
    /// </summary>
    internal bool activeInHierarchy
    {
        get
        {
            return this.active && (this.transform.parent == null || this.transform.parent.gameObject.activeInHierarchy);
        }
    }

    /// <summary>
    /// On an active object the new behaviour's Awake and OnEnable run at once.
    /// </summary>
    public T AddComponent<T>() where T : Component
    {
        var component = (T)this.Attach(typeof(T));
        if (component is MonoBehaviour behaviour && this.activeInHierarchy)
        {
            behaviour.Enable(true);
        }
        return component;
    }

    public T GetComponent<T>()
    {
        return this.components.OfType<T>().FirstOrDefault();
    }

    public void SetActive(bool value)
    {
        var wasActive = this.activeInHierarchy;
        this.active = value;
        if (wasActive != this.activeInHierarchy)
        {
            this.Activate(!wasActive);
        }
    }

    public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
    {
        Report(methodName, this.Receive(methodName, value), options);
    }

    public void BroadcastMessage(string methodName, SendMessageOptions options)
    {
        this.BroadcastMessage(methodName, null, options);
    }

    public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
    {
        Report(methodName, this.Broadcast(methodName, value), options);
    }

    internal Component Attach(Type type)
    {
        var component = (Component)Activator.CreateInstance(type, true);
        component.gameObject = this;
        this.components.Add(component);
        return component;
    }

    internal void Activate(bool enable)
    {
        foreach (var behaviour in this.components.OfType<MonoBehaviour>().ToList())
        {
            behaviour.Enable(enable);
        }
        for (var i = 0; i < this.transform.childCount; i++)
        {
            var child = this.transform.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                child.Activate(enable);
            }
        }
    }

    internal void Forget()
    {
        all.Remove(this);
        foreach (var behaviour in this.components.OfType<MonoBehaviour>().Where(b => b.awoken))
        {
            behaviour.Call("OnDestroy");
        }
        foreach (var child in this.transform.children.ToList())
        {
            child.gameObject.Forget();
        }
    }

    private bool Receive(string methodName, object value)
    {
        var received = false;
        if (this.activeInHierarchy)
        {
            foreach (var behaviour in this.components.OfType<MonoBehaviour>().ToList())
            {
                received |= behaviour.Call(methodName, value);
            }
        }
        return received;
    }

    private bool Broadcast(string methodName, object value)
    {
        var received = this.Receive(methodName, value);
        foreach (var child in this.transform.children.ToList())
        {
            received |= child.gameObject.Broadcast(methodName, value);
        }
        return received;
    }

    private static void Report(string methodName, bool received, SendMessageOptions options)
    {
        if (!received && options == SendMessageOptions.RequireReceiver)
        {
            Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }
}
