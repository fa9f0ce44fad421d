// Stand-in for Unity's Material.
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// Colours by property name; a copy takes the colours of its source.
/// </summary>
public class Material : Object
{
    private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

    public Material()
    {
    }

    public Material(Material source)
    {
        this.name = source.name;
        this.colors = new Dictionary<string, Color>(source.colors);
    }

    public Color GetColor(string name)
    {
        return this.colors.GetValueOrDefault(name);
    }

    public void SetColor(string name, Color value)
    {
        this.colors[name] = value;
    }
}
