/// <summary>
/// Ad unit ids. A placeholder, not a real ad unit.
/// </summary>
public class AdsSettings
{
    public static string bannerInterface = "placeholder-banner-interface";
}
