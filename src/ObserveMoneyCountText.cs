/*
 * Keeps a Text showing the player's money. It listens for asset changes only while enabled and
 * ignores assets other than "PlayerMoney".
 */
using UnityEngine;
using UnityEngine.UI;

public class ObserveMoneyCountText : MonoBehaviour
{
    private void RefreshMoneyText(int value)
    {
        this.GetComponent<Text>().text = value.ToString();
    }

    void OnEnable()
    {
        PlayerAssetsCenter.playerAssetChanged += this.PlayerAssetsChanged;
        // Reading the stored value on enable picks up changes made while the listener was off.
        this.RefreshMoneyText(PlayerWarehouse.PlayerMoney);
    }

    void OnDisable()
    {
        PlayerAssetsCenter.playerAssetChanged -= this.PlayerAssetsChanged;
    }

    private void PlayerAssetsChanged(PlayerAssetsCenter sender, string itemName, int originValue, int newValue)
    {
        if (itemName == "PlayerMoney")
        {
			this.RefreshMoneyText(newValue);
        }
    }
}
