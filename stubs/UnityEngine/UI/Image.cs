// Stand-in for Unity's UI Image.
namespace UnityEngine.UI;

/// <summary>
/// A coloured image.
/// </summary>
public class Image : Component
{
    public Color color;
}
