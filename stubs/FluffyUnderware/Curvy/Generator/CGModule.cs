// Stand-in for Curvy's CGModule (no geometry).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator;

/// <summary>
/// A generator module with input and output slots by name.
/// </summary>
public class CGModule : MonoBehaviour
{
    protected CGModule(string[] inputs, string[] outputs)
    {
        this.InputByName = inputs.ToDictionary(name => name, name => new CGModuleSlot());
        this.OutputByName = outputs.ToDictionary(name => name, name => new CGModuleSlot());
    }

    public Dictionary<string, CGModuleSlot> InputByName
    {
        get;
    }

    public Dictionary<string, CGModuleSlot> OutputByName
    {
        get;
    }
}
