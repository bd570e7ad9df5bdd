/*
 * Each test instance starts the game through Program.Boot and presses buttons by name with
 * Program.Press. It then checks the current interface, which screen objects exist, the banner, the
 * input-lock flags, loaded levels, music, saved upgrades and how long the loading overlay lasts.
 * Static state such as AdmobAd.bannerShown and the interfataDeschisa and LevelManager fields is
 * set before an action, so the assertion shows what that action did and not what an earlier test
 * left behind.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    GameObject general = Program.Boot();

    /// <summary>
    /// Fetched from the booted object on every use instead of being stored.
    /// </summary>
    GeneralScript generalScript
    {
        get { return general.GetComponent<GeneralScript>(); }
    }

    [Fact]
    public void LoadingAnimationComplete_OpensEachMenuScreen()
    {
        // The banner is forced on first, so the False assertion after the press shows that Arcade
        // hid it.
        AdmobAd.bannerShown = true;
        Program.Press(general, "Arcade", false);
        Assert.Equal("LevelSelect", generalScript.currentInterface);
        Assert.NotNull(GameObject.Find("LevelSelectManager"));
        Assert.False(AdmobAd.bannerShown);
        Assert.False(ButtonsManager.interfataDeschisa);

        Program.Press(general, "Upgrade(Clone)", false);
        Assert.Equal("Upgrade", generalScript.currentInterface);
        Assert.Null(GameObject.Find("LevelSelect(Clone)"));
        Assert.True(GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled);

        // Going back to LevelSelect sets interfataDeschisa at once and clears it within 2 s. The Z
        // of 10 is where the rebuilt LevelSelect stands.
        Program.Press(general, "Back", false);
        Assert.Equal("LevelSelect", generalScript.currentInterface);
        Assert.NotNull(GameObject.Find("Title(Clone)"));
        Assert.Equal(10f, GameObject.Find("LevelSelect(Clone)").transform.position.z, 3);
        Assert.True(ButtonsManager.interfataDeschisa);
        Program.Run(2f);
        Assert.False(ButtonsManager.interfataDeschisa);

        Program.Press(general, "Back", false);
        Assert.Equal("TitleScreen", generalScript.currentInterface);
        Assert.NotNull(GameObject.Find("TitleScreen(Clone)"));
        // Returning to the title screen puts the main camera's X rotation at 12.93 degrees and
        // enables SmoothFollowTitle.
        Assert.Equal(12.93f, GameObject.Find("Main Camera").transform.rotation.eulerAngles.x, 3);
        Assert.True(GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled);

        // The banner is forced on again, so the Continue press must hide it as well.
        AdmobAd.bannerShown = true;
        Program.Press(general, "Continue", false);
        Assert.Equal("Upgrade", generalScript.currentInterface);
        Assert.Null(GameObject.Find("Title(Clone)"));
        Assert.False(AdmobAd.bannerShown);
    }

    [Fact]
    public void Start_SavesUpgradesReadBackNextGame_AndPlaysLevelMusic()
    {
        // The upgrades and coins are set, then Start is pressed. A second BuildScene must read
        // back 3, 2, 4 and 120 in the order caroserie, motor, roti, coins.
        generalScript.caroserieUpgrade = 3;
        generalScript.motorUpgrade = 2;
        generalScript.rotiUpgrade = 4;
        generalScript.totalCoinsForSpent = 120;
        Program.Press(general, "Start", true);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.False(general.GetComponent<ButtonsManager>().playButton);
        AudioSource music = Assert.Single(GeneralScript.soundManagerRef.loopSounds);
        Assert.Equal("GameSound", music.clip.name);
        Assert.True(music.isPlaying);

        GeneralScript nextGame = Program.BuildScene().GetComponent<GeneralScript>();
        Assert.Equal(new int[] { 3, 2, 4, 120 }, new int[] { nextGame.caroserieUpgrade, nextGame.motorUpgrade, nextGame.rotiUpgrade, nextGame.totalCoinsForSpent });
    }

    [Fact]
    public void RestartLevel_LoadsLevel1_WithMutedMusicStoppedButKept()
    {
        // With stopMusic at 1, the GameSound loop is still the single loop sound, but it must not
        // be playing.
        general.GetComponent<ButtonsManager>().stopMusic = 1;
        Program.Press(general, "RestartLevel", true);
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal("Pressed", general.GetComponent<ButtonsManager>().buttonPress);
        AudioSource music = Assert.Single(GeneralScript.soundManagerRef.loopSounds);
        Assert.Equal("GameSound", music.clip.name);
        Assert.False(music.isPlaying);
    }

    [Fact]
    public void MenuFromPause_RebuildsLevelSelect_InputReopenedAfter2s()
    {
        // These first checks confirm the booted title state: Title exists, TitleScreen hangs under
        // the main camera, and MenuSound is the first loop.
        Assert.NotNull(GameObject.Find("Title(Clone)"));
        Assert.Same(GameObject.Find("Main Camera").transform, GameObject.Find("TitleScreen(Clone)").transform.parent);
        Assert.Equal("MenuSound", GeneralScript.soundManagerRef.loopSounds[0].clip.name);

        Program.Press(general, "Start", true);
        // Pause and the LevelManager statics are set to the menuFromLost case with both flags
        // false. Any true value after pressing Menu therefore comes from the Menu press.
        generalScript.pausePress = true;
        LevelManager.numeMenuPress = "menuFromLost";
        LevelManager.hitMenu = false;
        LevelManager.interfataDeschisa = false;
        Program.Press(general, "Menu", false);
        Assert.Equal("Interfaces", Application.loadedLevelName);
        Assert.False(generalScript.pausePress);
        Assert.Equal("LevelSelect", generalScript.currentInterface);
        Assert.Null(GameObject.Find("TitleScreen(Clone)"));
        Assert.NotNull(GameObject.Find("LevelSelect(Clone)"));
        Assert.True(LevelManager.interfataDeschisa);
        Program.Run(2f);
        Assert.False(LevelManager.interfataDeschisa);
        Assert.False(ButtonsManager.interfataDeschisa);
    }

    [Fact]
    public void MenuLoad_OpensInputAtOnce_WithoutAdOrFromTheMenuButton()
    {
        // Neither withoutAD nor a menuFromWin load with hitMenu set should leave input locked.
        Assert.False(InputBlockedAfterMenuLoad("withoutAD", false));
        Assert.False(InputBlockedAfterMenuLoad("menuFromWin", true));
    }

    /// <summary>
    /// Loads Interfaces directly with LevelSelect current and the given LevelManager values. After
    /// one 0.125 s frame it returns whether either lock flag is still set.
    /// </summary>
    bool InputBlockedAfterMenuLoad(string numeMenuPress, bool hitMenu)
    {
        generalScript.currentInterface = "LevelSelect";
        LevelManager.numeMenuPress = numeMenuPress;
        LevelManager.hitMenu = hitMenu;
        Application.LoadLevel("Interfaces");
        Engine.Step(0.125f);
        return LevelManager.interfataDeschisa || ButtonsManager.interfataDeschisa;
    }

    [Fact]
    public void TopBanner_IsASmartBannerAtTopCenter()
    {
        // The banner is cleared first, so the True assertion comes from reclamaTopCenter.
        AdmobAd.bannerShown = false;
        general.SendMessage("reclamaTopCenter", null);
        Assert.True(AdmobAd.bannerShown);
        Assert.Equal(AdmobAd.BannerAdType.SmartBanner, AdmobAd.bannerType);
        Assert.Equal(AdmobAd.AdLayout.TopCenter, AdmobAd.bannerLayout);
        // The ad unit id must be the one held in AdsSettings.bannerInterface.
        Assert.Equal(AdsSettings.bannerInterface, AdmobAd.bannerAdUnitId);
    }

    [Fact]
    public void LoadingOverlay_RemovesItselfAfter3s()
    {
        Object.Instantiate(Resources.Load("Loading"));
        // The overlay is still present at 2.875 s and gone after one more 0.125 s, which places
        // its removal at 3 s.
        Program.Run(2.875f);
        Assert.NotNull(GameObject.Find("Loading(Clone)"));
        Program.Run(0.125f);
        Assert.Null(GameObject.Find("Loading(Clone)"));
    }
}
