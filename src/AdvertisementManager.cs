/// <summary>
/// Shows and hides the banner ad through the AdMob plug-in.
/// </summary>
public class AdvertisementManager
{
    public void ShowBannerAdd(string adUnitId, AdmobAd.BannerAdType bannerType, AdmobAd.AdLayout layout, int offsetX, int offsetY)
    {
        AdmobAd.ShowBannerAd(adUnitId, bannerType, layout, offsetX, offsetY);
    }

    public static void CloseBannerAds()
    {
        AdmobAd.HideBannerAd();
    }
}
