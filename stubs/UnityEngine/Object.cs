// Stand-in for Unity's Object.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// Base of everything in the scene: a name, and the copy and removal of GameObjects.
/// </summary>
public class Object
{
    /// <summary>
    /// Instance members of one class, at any access level; base classes are walked one by one.
    /// </summary>
    internal const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    public virtual string name
    {
        get; set;
    }

    /// <summary>
    /// Copies the hierarchy under parent; new components take the serialized fields, with
    /// references inside the hierarchy pointed at the copies.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Transform parent)
    {
        var copies = new Dictionary<Object, Object>();
        var copy = Copy(original, copies);
        foreach (var pair in copies)
        {
            if (pair.Key is Component && !(pair.Key is Transform))
            {
                CopyFields(pair.Key, pair.Value, copies);
            }
        }
        copy.transform.Link(parent);
        if (copy.activeInHierarchy)
        {
            copy.Activate(true);
        }
        return copy;
    }

    /// <summary>
    /// A material holds nothing of the engine's here, so only a GameObject is taken down.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj is GameObject gameObject)
        {
            gameObject.SetActive(false);
            gameObject.transform.Link(null);
            gameObject.Forget();
        }
    }

    private static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
    {
        var copy = new GameObject(original.name);
        copy.tag = original.tag;
        copy.active = original.activeSelf;
        copy.transform.localPosition = original.transform.localPosition;
        copy.transform.localYaw = original.transform.localYaw;
        copies[original] = copy;
        copies[original.transform] = copy.transform;
        foreach (var component in original.components)
        {
            if (!(component is Transform))
            {
                copies[component] = copy.Attach(component.GetType());
            }
        }
        for (var i = 0; i < original.transform.childCount; i++)
        {
            Copy(original.transform.GetChild(i).gameObject, copies).transform.Link(copy.transform);
        }
        return copy;
    }

    private static void CopyFields(Object original, Object copy, Dictionary<Object, Object> copies)
    {
        for (var type = original.GetType(); type != null; type = type.BaseType)
        {
            foreach (var field in type.GetFields(Declared))
            {
                if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                {
                    var value = field.GetValue(original);
                    field.SetValue(copy, value is Object reference && copies.TryGetValue(reference, out var inside) ? inside : value);
                }
            }
        }
    }
}
