/*
 * Selecting this skin item makes the main game controller prepare the player with its prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallSkinItem : GameSkinItemBase
{
    private void OnSkinItemSelected(SkinItem item)
    {
        MainGameController.Instance.PreparePlayer(this.SkinPrefab);
    }

    private void OnSkinItemUnselected(SkinItem item)
    {

    }

}
