// Stand-in for Unity's Component.
namespace UnityEngine;

/// <summary>
/// A part of a GameObject; its name, tag, transform and messages are those of its GameObject.
/// </summary>
public class Component : Object
{
    public GameObject gameObject
    {
        get; internal set;
    }

    public Transform transform
    {
        get
        {
            return this.gameObject.transform;
        }
    }

    public override string name
    {
        get
        {
            return this.gameObject.name;
        }
        set
        {
            this.gameObject.name = value;
        }
    }

    public string tag
    {
        get
        {
            return this.gameObject.tag;
        }
        set
        {
            this.gameObject.tag = value;
        }
    }

    public T GetComponent<T>()
    {
        return this.gameObject.GetComponent<T>();
    }

    /// <summary>
    /// Looks at this object and then its children, depth first; inactive ones only when asked.
    /// </summary>
    public T GetComponentInChildren<T>(bool includeInactive = false)
    {
        if (!includeInactive && !this.gameObject.activeInHierarchy)
        {
            return default;
        }
        var found = this.GetComponent<T>();
        for (var i = 0; found == null && i < this.transform.childCount; i++)
        {
            found = this.transform.GetChild(i).GetComponentInChildren<T>(includeInactive);
        }
        return found;
    }

    public T GetComponentInParent<T>()
    {
        var found = this.GetComponent<T>();
        return found != null || this.transform.parent == null ? found : this.transform.parent.GetComponentInParent<T>();
    }

    public void SendMessage(string methodName, object value)
    {
        this.gameObject.SendMessage(methodName, value);
    }

    public void BroadcastMessage(string methodName, SendMessageOptions options)
    {
        this.gameObject.BroadcastMessage(methodName, options);
    }

    public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
    {
        this.gameObject.BroadcastMessage(methodName, value, options);
    }
}
