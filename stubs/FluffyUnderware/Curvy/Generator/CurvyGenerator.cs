// Stand-in for Curvy's CurvyGenerator (no geometry).
using System.Collections.Generic;
using FluffyUnderware.Curvy.Generator.Modules;
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator;

/// <summary>
/// Holds the modules that it adds, and refreshes them in its Update.
/// </summary>
public class CurvyGenerator : MonoBehaviour
{
    private readonly List<CGModule> modules = new List<CGModule>();

    /// <summary>
    /// Adds a child GameObject holding a new module T.
    /// </summary>
    public T AddModule<T>() where T : CGModule
    {
        var module = new GameObject(typeof(T).Name);
        module.transform.Link(this.transform);
        var added = module.AddComponent<T>();
        this.modules.Add(added);
        return added;
    }

    /// <summary>
    /// Each active CreateMesh whose VMesh input is linked builds its mesh again.
    /// </summary>
    private void Update()
    {
        foreach (var module in this.modules)
        {
            if (module is CreateMesh mesh && mesh.gameObject.activeInHierarchy && mesh.InputByName["VMesh"].links.Count > 0)
            {
                mesh.Refresh();
            }
        }
    }
}
