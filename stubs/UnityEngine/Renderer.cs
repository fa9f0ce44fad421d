// Stand-in for Unity's Renderer.
namespace UnityEngine;

/// <summary>
/// Draws its GameObject while enabled; the stand-in draws nothing.
/// </summary>
public class Renderer : Component
{
    public bool enabled = true;
}
