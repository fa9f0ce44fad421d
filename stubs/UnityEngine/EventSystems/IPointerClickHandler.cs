// Stand-in for Unity's IPointerClickHandler.
namespace UnityEngine.EventSystems;

/// <summary>
/// Told of a click on its object.
/// </summary>
public interface IPointerClickHandler
{
    void OnPointerClick(PointerEventData eventData);
}
