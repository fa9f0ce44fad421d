// Stand-in for Unity's SendMessageOptions.
namespace UnityEngine;

/// <summary>
/// Whether a message with no receiver logs an error.
/// </summary>
public enum SendMessageOptions
{
    RequireReceiver,
    DontRequireReceiver
}
