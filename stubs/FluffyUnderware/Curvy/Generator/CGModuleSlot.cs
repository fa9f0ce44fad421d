// Stand-in for Curvy's module slots (no geometry).
using System.Collections.Generic;

namespace FluffyUnderware.Curvy.Generator;

/// <summary>
/// A slot of a module; an output slot links to the input slots that take its data.
/// </summary>
public class CGModuleSlot
{
    internal readonly List<CGModuleSlot> links = new List<CGModuleSlot>();

    public void LinkTo(CGModuleSlot other)
    {
        this.links.Add(other);
        other.links.Add(this);
    }
}
