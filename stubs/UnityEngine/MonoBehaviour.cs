// Stand-in for Unity's MonoBehaviour.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// A script: its life-cycle methods and messages are found by name on its class or a base class,
/// at any access level.
/// </summary>
public class MonoBehaviour : Component
{
    private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

    internal bool awoken;
    internal bool started;

    internal void Enable(bool enable)
    {
        if (enable && !this.awoken)
        {
            this.awoken = true;
            this.Call("Awake");
        }
        this.Call(enable ? "OnEnable" : "OnDisable");
    }

    /// <summary>
    /// Calls the method of that name, with value if it takes one; false when there is none.
    /// </summary>
    internal bool Call(string methodName, object value = null)
    {
        var key = (this.GetType(), methodName);
        if (!methods.TryGetValue(key, out var method))
        {
            methods[key] = method = Find(this.GetType(), methodName);
        }
        if (method == null)
        {
            return false;
        }
        var arguments = method.GetParameters().Length == 0 ? null : new[] { value };
        method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        return true;
    }

    private static MethodInfo Find(Type type, string methodName)
    {
        for (; type != null; type = type.BaseType)
        {
            foreach (var method in type.GetMethods(Declared))
            {
                if (method.Name == methodName && method.GetParameters().Length <= 1)
                {
                    return method;
                }
            }
        }
        return null;
    }
}
