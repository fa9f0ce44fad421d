// Stand-in for Unity's UnityEngine.Purchasing namespace.
// SkinItem imports the namespace and calls nothing of it; a namespace exists only through a type.
namespace UnityEngine.Purchasing;

/// <summary>
/// Holds the namespace in the assembly.
/// </summary>
internal static class Purchasing
{
}
