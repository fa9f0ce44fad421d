using UnityEngine;

/// <summary>
/// A view of items, one of them selected at a time.
/// </summary>
public class CollectionView<T> : MonoBehaviour where T : CollectionItem<T>
{
    private T selectedItem;

    /// <summary>
    /// Called as an item is selected; the item selected before is unselected.
    /// </summary>
    public void OnItemSelected(T item)
    {
        if (this.selectedItem != null && this.selectedItem != item)
        {
            this.selectedItem.Selected = false;
        }
        this.selectedItem = item;
    }
}
