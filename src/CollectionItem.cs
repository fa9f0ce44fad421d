using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// An item of a CollectionView: a click calls OnItemClicked, and selecting it unselects the item
/// selected before in its view.
/// </summary>
public class CollectionItem<T> : MonoBehaviour, IPointerClickHandler where T : CollectionItem<T>
{
    private bool selected;

    /// <summary>
    /// Each change calls OnSelected or OnUnselected.
    /// </summary>
    public bool Selected
    {
        get
        {
            return this.selected;
        }
        set
        {
            if (this.selected == value)
            {
                return;
            }

            this.selected = value;
            if (value)
            {
                this.GetComponentInParent<CollectionView<T>>().OnItemSelected((T)this);
                this.OnSelected();
            }
            else
            {
                this.OnUnselected();
            }
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        this.OnItemClicked();
    }

    protected virtual void OnItemClicked()
    {
    }

    protected virtual void OnSelected()
    {
    }

    protected virtual void OnUnselected()
    {
    }
}
