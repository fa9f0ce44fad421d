/// <summary>
/// Tells whether the unlock condition of a locked skin item is met.
/// </summary>
public static class SkinValueTaskFinishedChecker
{
    /// <summary>
    /// A Money lock is met once the player's money reaches the price in the lock info; the program
    /// keeps no record for the other lock states, so they are never met.
    /// </summary>
    public static bool IsSkinItemValueTaskFinished(GameSkinItemBase item)
    {
        if (item.SkinLockState == GameSkinItemBase.LockState.Money)
        {
            return PlayerWarehouse.PlayerMoney >= item.GetSkinLockInfoObject<int>();
        }
        return false;
    }
}
