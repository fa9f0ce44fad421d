/// <summary>
/// Lock details parsed from a skin item's lock info. Refresh reads tapUrl.
/// </summary>
public class DownloadGameLockInfo
{
    public string appId;
    public string bundleId;
    public string urlScheme;
    public string apkBundleId;
    public string gpUrl;
    public string tapUrl;
}
