// Stand-in for Unity's UI Text.
namespace UnityEngine.UI;

/// <summary>
/// A text on screen.
/// </summary>
public class Text : Component
{
    public string text;
}
