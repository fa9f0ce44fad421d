/*
 * A collection entry for a skin. It keeps its "Checked" child in step with its selection and
 * forwards clicks and selection changes by SendMessage. Any component on the same object can
 * receive them, such as GameSkinItemBase and BallSkinItem.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class SkinItem : CollectionItem<SkinItem>
{
    private void Awake()
    {
        SetCheckedMark(Selected);
    }

    void SetCheckedMark(bool active)
    {
        transform.Find("Checked").gameObject.SetActive(active);
    }

    protected override void OnItemClicked()
    {
        // SendMessage reaches every component on this GameObject with the method, including this
        // class.
        SendMessage("OnClickSkinItem", this);
    }

    protected override void OnSelected()
    {
        SetCheckedMark(Selected);
        SendMessage("OnSkinItemSelected", this);
    }

    protected override void OnUnselected()
    {
        SetCheckedMark(Selected);
        SendMessage("OnSkinItemUnselected", this);
    }

    /// <summary>
    /// These empty receivers guarantee each SendMessage has a receiver. Unity logs an error for a
    /// required receiver that is missing.
    /// </summary>
    void OnClickSkinItem(SkinItem item)
    {
        
    }

    void OnSkinItemSelected(SkinItem item)
    {

    }

    void OnSkinItemUnselected(SkinItem item)
    {

    }
}
