// Stand-in for Curvy's CGColliderEnum (no geometry).
namespace FluffyUnderware.Curvy.Generator;

/// <summary>
/// The collider that a CreateMesh module gives its mesh.
/// </summary>
public enum CGColliderEnum
{
    None,
    Mesh
}
