// Stand-in for Curvy's BuildVolumeMesh (no geometry).
using System.Collections.Generic;
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator.Modules;

/// <summary>
/// Builds the surface mesh of a volume, with a material by index; in "Volume", out "VMesh".
/// </summary>
public class BuildVolumeMesh : CGModule
{
    private readonly Dictionary<int, Material> materials = new Dictionary<int, Material>();

    public BuildVolumeMesh() : base(new[] { "Volume" }, new[] { "VMesh" })
    {
    }

    public void SetMaterial(int index, Material material)
    {
        this.materials[index] = material;
    }
}
