// Stand-in for Unity's Resources.
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Assets by path, as the scene registers them.
/// </summary>
public static class Resources
{
    private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

    public static void Add(string path, Object asset)
    {
        assets[path] = asset;
    }

    public static T Load<T>(string path) where T : Object
    {
        return assets.GetValueOrDefault(path) as T;
    }
}
