using UnityEngine;

/// <summary>
/// Game-wide state on the "GeneralScript" object: the open menu screen, pause, the chosen
/// upgrades and the shared sound and ads managers.
/// </summary>
public class GeneralScript : MonoBehaviour
{
    public static SoundManager soundManagerRef;
    public static AdvertisementManager adsManager = new AdvertisementManager();

    public bool pausePress = false;
    // "TitleScreen(Clone)" makes the first menu load build the title screen.
    public string currentInterface = "TitleScreen(Clone)";
    public int caroserieUpgrade;
    public int motorUpgrade;
    public int rotiUpgrade;
    public int totalCoinsForSpent;

    void Awake()
    {
        soundManagerRef = GetComponent<SoundManager>();

        // Read back under the keys that CustomTween.SaveUpgrades writes.
        caroserieUpgrade = PlayerPrefs.GetInt("caroserieUpgrade");
        motorUpgrade = PlayerPrefs.GetInt("motorUpgrade");
        rotiUpgrade = PlayerPrefs.GetInt("rotiUpgrade");
        totalCoinsForSpent = PlayerPrefs.GetInt("totalCoinsForSpent");
    }
}
