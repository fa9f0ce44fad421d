/// <summary>
/// The player's money; each change is told through PlayerAssetsCenter.
/// </summary>
public class PlayerWarehouse : PlayerAssetsCenter
{
    private static int playerMoney;

    public static int PlayerMoney
    {
        get
        {
            return playerMoney;
        }
        set
        {
            var originValue = playerMoney;
            playerMoney = value;
            NotifyPlayerAssetChanged("PlayerMoney", originValue, value);
        }
    }
}
