/*
 * Pooled footprint marker: its visibility is its GameObject's active flag, and it hides when its
 * stage disappears.
 */
using UnityEngine;

public class FootStep : MonoBehaviour
{
    public bool IsVisible
    {
        get
        {
            return this.gameObject.activeSelf;
        }
        set
        {
            this.gameObject.SetActive(value);
        }
    }

    void OnStageWillDisappear()
    {
        this.IsVisible = false;
    }
}
