/*
 * Shows or hides a skin preview on each refresh, based on whether the skin is locked.
 */
using UnityEngine;

public class SkinItemPreview : MonoBehaviour
{
	public enum AppearType
	{
		OnlyLocked,
		OnlyUnlocked,
		Both
	}

    public AppearType appearType = AppearType.Both;

	void OnRefresh(GameSkinItemBase skinItem)
	{
		// Both always shows. Otherwise the preview shows only when its type matches the current
		// lock state.
		if (appearType == AppearType.Both) {
			gameObject.SetActive (true);
		} else if (skinItem.SkinLockState == GameSkinItemBase.LockState.Unlocked) {
			gameObject.SetActive (appearType == AppearType.OnlyUnlocked);
		} else {
			gameObject.SetActive (appearType == AppearType.OnlyLocked);
		}
    }
}
