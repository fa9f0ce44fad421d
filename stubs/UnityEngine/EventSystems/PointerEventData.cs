// Stand-in for Unity's PointerEventData.
namespace UnityEngine.EventSystems;

/// <summary>
/// A click on an object.
/// </summary>
public class PointerEventData
{
}
