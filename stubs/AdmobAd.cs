// Stand-in for the AdMob ads plug-in: no ad network is reached and no ad is drawn. It keeps the
// banner that was asked for and whether it is shown, to be read back.
public class AdmobAd
{
    public enum BannerAdType
    {
        SmartBanner
    }

    public enum AdLayout
    {
        TopCenter
    }

    public static string bannerAdUnitId;
    public static BannerAdType bannerType;
    public static AdLayout bannerLayout;
    public static bool bannerShown;

    public static void ShowBannerAd(string adUnitId, BannerAdType type, AdLayout layout, int offsetX, int offsetY)
    {
        bannerAdUnitId = adUnitId;
        bannerType = type;
        bannerLayout = layout;
        bannerShown = true;
    }

    public static void HideBannerAd()
    {
        bannerShown = false;
    }
}
