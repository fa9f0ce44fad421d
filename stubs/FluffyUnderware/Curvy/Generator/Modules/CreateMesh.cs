// Stand-in for Curvy's CreateMesh (no geometry).
using UnityEngine;
using UnityEngine.Events;

namespace FluffyUnderware.Curvy.Generator.Modules;

/// <summary>
/// Turns a volume mesh into a renderer child, with the collider setting; in "VMesh".
/// </summary>
public class CreateMesh : CGModule
{
    public CGColliderEnum Collider;
    public bool RendererEnabled = true;

    private Renderer meshRenderer;

    public CreateMesh() : base(new[] { "VMesh" }, new string[0])
    {
    }

    public UnityEvent<CurvyCGEventArgs> OnRefresh
    {
        get;
    } = new UnityEvent<CurvyCGEventArgs>();

    /// <summary>
    /// Keeps one child with a Renderer, enabled as RendererEnabled, and raises OnRefresh.
    /// </summary>
    internal void Refresh()
    {
        if (this.meshRenderer == null)
        {
            var child = new GameObject(this.name + "Mesh");
            child.transform.Link(this.transform);
            this.meshRenderer = child.AddComponent<Renderer>();
        }
        this.meshRenderer.enabled = this.RendererEnabled;
        this.OnRefresh.Invoke(new CurvyCGEventArgs());
    }
}
