/*
 * Share-to-SNS lock label with one child per share icon. On each refresh, it shows the child whose
 * name equals the skin's lock info, or the first child when the lock info is empty. ShareIconName
 * reports the chosen child's name.
 */
using UnityEngine;

public class LockLabelShareToSns : MonoBehaviour
{
    private int shareIconIndex;
    public string ShareIconName
    {
        get
        {
            // Index 0 is used until OnRefresh has found a match.
            return this.transform.GetChild(this.shareIconIndex).gameObject.name;
        }
    }

    void OnRefresh(GameSkinItemBase skinItem)
    {
        this.shareIconIndex = 0;
        for (var i = 0; i < this.transform.childCount; i++)
        {
            if (string.IsNullOrEmpty(skinItem.SkinLockInfo))
            {
                // With no lock info, only child 0 is shown.
                this.transform.GetChild(i).gameObject.SetActive(i == this.shareIconIndex);
                continue;
            }

            // If no child name matches, every child is hidden and the index stays 0.
            if (this.transform.GetChild(i).gameObject.name == skinItem.SkinLockInfo)
            {
                this.shareIconIndex = i;
                this.transform.GetChild(i).gameObject.SetActive(true);
            }
            else
            {
                this.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}
