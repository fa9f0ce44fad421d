/// <summary>
/// Tells each change of the player's assets.
/// </summary>
public class PlayerAssetsCenter
{
    public delegate void OnPlayerAssetChanged(PlayerAssetsCenter sender, string itemName, int originValue, int newValue);

    /// <summary>
    /// Static, so listeners hear changes from any subclass.
    /// </summary>
    public static event OnPlayerAssetChanged playerAssetChanged;

    protected static void NotifyPlayerAssetChanged(string itemName, int originValue, int newValue)
    {
        // With no subscribers the event is null and the change goes unreported.
        if (playerAssetChanged != null)
        {
            // The sender is always null.
            playerAssetChanged(null, itemName, originValue, newValue);
        }
    }
}
