// Stand-in for Curvy's BuildVolumeCaps (no geometry).
using UnityEngine;

namespace FluffyUnderware.Curvy.Generator.Modules;

/// <summary>
/// Builds the caps of a volume; in "Volume", out "VMesh".
/// </summary>
public class BuildVolumeCaps : CGModule
{
    public Material StartMaterial;
    public bool CloneStartCap;

    public BuildVolumeCaps() : base(new[] { "Volume" }, new[] { "VMesh" })
    {
    }
}
