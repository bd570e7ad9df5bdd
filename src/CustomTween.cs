/*
 * Wraps iTween calls for moving, scaling, rotating, fading and colouring objects, and runs the
 * screen changes that follow a loading animation and each scene load. Each tween helper packs its
 * arguments into a Hashtable and sends the completion message to this component's own GameObject.
 * LoadingAnimationComplete checks pausePress, then playButton, then the buttonPress string, all
 * held on the shared GeneralScript object. It then loads a scene, or destroys the current
 * interface clone, puts the next prefab under "Main Camera" and switches between SmoothFollowTitle
 * and CameraRotate. Start must have run before any of these, since they all use the components it
 * caches.
 */
using UnityEngine;
using System.Collections;

public class CustomTween : MonoBehaviour
{
    
    
    GeneralScript generalScript;
    ButtonsManager generalPlay;
    SoundManager soundManager;
    CameraAnimationUpgrade cameraAnimation;

    ButtonsManager buttonManager;

    LevelSelectManager levelselectmanager;

    CarController carcontroller;
    /// <summary>
    /// Static flag that only the Arcade branch sets true; every scene load clears it again.
    /// </summary>
    public static bool titletolevelselect = false;
      GameObject maincar;

      /// <summary>
      /// Set true when Back is pressed on the Upgrade screen; this class never clears it.
      /// </summary>
      public static bool gofromupgrade = false;

    // Use this for initialization
    void Start()

    {
         // GameObject.Find returns null when no active object has that name, so a missing
         // GeneralScript, camera or MainCar makes the lookup throw here.
         generalScript = GameObject.Find("GeneralScript").GetComponent<GeneralScript>();
         generalPlay = GameObject.Find("GeneralScript").GetComponent<ButtonsManager>();
         soundManager = GameObject.Find("GeneralScript").GetComponent<SoundManager>();
         cameraAnimation = GameObject.Find("Main CameraAll").GetComponent<CameraAnimationUpgrade>();
         // The ButtonsManager on this object; it is the same instance as generalPlay only when
         // this component sits on the GeneralScript object. setCamera is only called on this
         // instance.
         buttonManager = gameObject.GetComponent<ButtonsManager>();
         maincar = GameObject.Find("MainCar");
         carcontroller = GameObject.Find("MainCar").GetComponent<CarController>();
        
       

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Starts one transform tween chosen by tweenType and returns whether the name was recognised.
    /// An unknown name still starts a MoveTo but returns false. Example: ("ScaleTo", button, 1.2f,
    /// 1.2f, 1f, 0.3f) scales button to (1.2, 1.2, 1) over 0.3 s, linear, then sends
    /// "OnCompleteTween" to this object.
    /// </summary>
    internal bool CustomTweenType(string tweenType = "MoveTo", GameObject objToTween = null, float customX = 1f, float customY = 1f, float customZ = 0.01f, float customTime = 1f, string easeType = "linear", bool isLocal = false, string OnCompleteMethod = "OnCompleteTween", float customTweenDelay = 0.0f, string customTweenName = "")
    {
        Hashtable arg = new Hashtable();
        arg.Add("x" ,customX);
        arg.Add("y" ,customY);
        arg.Add("z", customZ);
        arg.Add("time" , customTime);
        // ignoretimescale keeps the tween running while Time.timeScale is 0, for example in a
        // paused menu.
        arg.Add("ignoretimescale", true);
        arg.Add("delay", customTweenDelay);
        // With the default empty name the tween has no name that could be used to find or stop it
        // later.
        arg.Add("name", customTweenName);
        arg.Add("easetype", easeType);
        arg.Add("islocal", isLocal);
        arg.Add("oncomplete", OnCompleteMethod);
        // The completion message goes to this component's GameObject, not to objToTween, so
        // OnCompleteMethod must exist on a component here.
        arg.Add("oncompletetarget", gameObject);

        switch (tweenType) 
        {
            case "MoveTo":
                iTween.MoveTo(objToTween, arg);
                return true;

            case "ScaleTo":
                iTween.ScaleTo(objToTween, arg);
                return true;

            case "MoveFrom":
                iTween.MoveFrom(objToTween, arg);
                return true;
                
            case "ScaleFrom":
                iTween.ScaleFrom(objToTween, arg);
                return true;

            case "RotateTo":
                iTween.RotateTo(objToTween, arg);
                return true;

            case "RotateFrom":
                iTween.RotateFrom(objToTween, arg);
                return true;
    
            case "RotateBy":
                iTween.RotateBy(objToTween, arg);
                return true;

            default:
                iTween.MoveTo(objToTween, arg);
                return false;
        }

        

        
    }

    /// <summary>
    /// A single point is sent as "position", a straight move to it. Two or more points are sent as
    /// "path", and iTween moves through them in order. No islocal key is set, so the move uses
    /// world coordinates, and no delay or name is set either.
    /// </summary>
    internal void CustomMoveTo(Vector3[] customPath, GameObject objToTween = null, float customTime = 1f, string easeType = "linear", string OnCompleteMethod = "OnCompleteTween")
    {
        Hashtable arg = new Hashtable();


        if (customPath.Length == 1) 
        {
            arg.Add("position", customPath[0]);
        }
        else 
        {
            arg.Add("path", customPath);
        }
        
        arg.Add("time", customTime);
        arg.Add("ignoretimescale", true);
        arg.Add("easetype", easeType);
        arg.Add("oncomplete", OnCompleteMethod);
        arg.Add("oncompletetarget", gameObject);

        iTween.MoveTo(objToTween, arg);

    }


    /// <summary>
    /// Fades the alpha of objToTween. Unlike the other helpers, an unknown tweenType starts nothing
    /// and returns false.
    /// </summary>
    internal bool CustomFadeType(string tweenType = "FadeTo", GameObject objToTween = null, float customAlpha = 1f, float customTime = 1f, string easeType = "linear", string OnCompleteMethod = "OnCompleteTween", float customTweenDelay = 0.0f, string customTweenName = "")
    {
        Hashtable arg = new Hashtable();
        arg.Add("alpha", customAlpha);
        arg.Add("time", customTime);
        arg.Add("ignoretimescale", true);
        arg.Add("delay", customTweenDelay);
        arg.Add("name", customTweenName);
        arg.Add("easetype", easeType);
        arg.Add("oncomplete", OnCompleteMethod);
        arg.Add("oncompletetarget", gameObject);

        switch (tweenType) 
        {
            case "FadeTo":
                iTween.FadeTo(objToTween, arg);
                return true;
            
            case "FadeFrom":
                iTween.FadeFrom(objToTween, arg);
                return true;

            default:
                return false;
        }

    }

    /// <summary>
    /// Every colour tween starts after a fixed 0.05 s delay. An unknown tweenType falls back to
    /// ColorTo and returns false, and by default the completion message is "OnCompleteColorTween".
    /// </summary>
    internal bool CustomColorTween(Color customColor, string tweenType = "ColorTo", GameObject objToTween = null, float customTime = 1f, string easeType = "linear", string OnCompleteMethod = "OnCompleteColorTween", string name = "")
    {
        Hashtable arg = new Hashtable();
        arg.Add("color", customColor);
        arg.Add("time", customTime);
        arg.Add("delay", 0.05f);
        arg.Add("ignoretimescale", true);
        arg.Add("easetype", easeType);
        arg.Add("oncomplete", OnCompleteMethod);
        arg.Add("oncompletetarget", gameObject);
        arg.Add("name", name);

        switch (tweenType) 
        {
            case "ColorTo":
                iTween.ColorTo(objToTween, arg);
                return true;

            case "ColorFrom":
                iTween.ColorFrom(objToTween, arg);
                return true;

            default:
                iTween.ColorTo(objToTween, arg);
                return false;
        }
    }

         /// <summary>
         /// Run through Invoke with a delay. It removes the loading overlay and clears both
         /// interfataDeschisa flags.
         /// </summary>
         void showTitle()
         {
             Destroy(GameObject.Find("Loading(Clone)"));
		     ButtonsManager.interfataDeschisa = false;
		     LevelManager.interfataDeschisa = false;
         }

         void reclamaTopCenter()
         {
             // Shows a smart banner at top centre with zero offsets through the static adsManager.
             GeneralScript.adsManager.ShowBannerAdd(AdsSettings.bannerInterface,AdmobAd.BannerAdType.SmartBanner,AdmobAd.AdLayout.TopCenter,0,0);
         }

        /// <summary>
        /// pausePress wins over everything and reloads "Interfaces". Otherwise playButton false
        /// means menu navigation driven by buttonPress, and true means a level load. A buttonPress
        /// value that matches no region below does nothing.
        /// </summary>
        void LoadingAnimationComplete() 
		{
            if (generalScript.pausePress == true)
            {
                Application.LoadLevel("Interfaces");
            }
            else
            {

                if (generalPlay.playButton == false)
                {

                    #region ContinueButtonPressed
                    if (generalPlay.buttonPress == "Continue")
                    {
                        // Prefab instances are named after the prefab plus "(Clone)", so the
                        // active interface is found from its prefab name held in currentInterface.
                        Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));
                        Destroy(GameObject.Find("Title(Clone)"));
                        Destroy(GameObject.Find("Loading(Clone)"));

                        ButtonsManager.interfataDeschisa = false;

                        generalScript.currentInterface = "Upgrade";
                        print(Application.loadedLevelName + "  " + generalScript.currentInterface);

                        GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = false;

                        GameObject upgrade = Instantiate(Resources.Load("Upgrade")) as GameObject;
                        // Unlike the Upgrade(Clone) branch, UpgradeDecor stays unparented here, at
                        // its prefab transform.
                        GameObject upgradeDecor = Instantiate(Resources.Load("UpgradeDecor")) as GameObject;
                        upgrade.transform.parent = GameObject.Find("Main Camera").transform;
                        // A local position of (0, 0, 1) puts the upgrade UI one unit in front of
                        // Main Camera with no rotation of its own.
                        upgrade.transform.localPosition = new Vector3(0, 0.0f, 1f);
                        upgrade.transform.localEulerAngles = Vector3.zero;

                        // The upgrade screen uses CameraRotate, the title and level-select screens
                        // use SmoothFollowTitle, so each branch turns one on and the other off.
                        GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = true;

						AdvertisementManager.CloseBannerAds();						
                        Resources.UnloadUnusedAssets();
                    }
                    #endregion

                    #region ArcadeButtonPressed
                    if (generalPlay.buttonPress == "Arcade")
                    {
                        Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));
                        AdvertisementManager.CloseBannerAds();
                        generalScript.currentInterface = "LevelSelect";

                        GameObject mainCam = GameObject.Find("Main Camera");
                        // The camera is reset to the origin with no rotation. Setting the world
                        // position (0, 0, 10) below therefore gives the same local offset that the
                        // other branches set directly.
                        mainCam.transform.position = new Vector3(0f, 0f, 0f);
                        mainCam.transform.rotation = Quaternion.identity;

                        GameObject levelSelect = Instantiate(Resources.Load("LevelSelect")) as GameObject;

                        levelSelect.transform.parent = mainCam.transform;

                        levelSelect.transform.position = new Vector3(0f, 0f, 10f);
                        levelSelect.transform.rotation = Quaternion.identity;
                        
                        titletolevelselect = true;

                        Destroy(GameObject.Find("Loading(Clone)"));

						ButtonsManager.interfataDeschisa = false;

                        Resources.UnloadUnusedAssets();

                        // Looked up by name only after the LevelSelect prefab exists, since it is
                        // expected to come from that prefab.
                        levelselectmanager = GameObject.Find("LevelSelectManager").GetComponent<LevelSelectManager>();

                    }
                    #endregion

                    #region UpgradeButtonPressed
                    // This button press is reported with the clone suffix, so the comparison
                    // includes "(Clone)".
                    if (generalPlay.buttonPress == "Upgrade(Clone)")
                    {
                        Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));
                        Destroy(GameObject.Find("Title(Clone)"));
                        generalScript.currentInterface = "Upgrade";
                        
                        GameObject upgrade = Instantiate(Resources.Load("Upgrade")) as GameObject;
                        upgrade.transform.parent = GameObject.Find("Main Camera").transform;
                        upgrade.transform.localPosition = new Vector3(0, 0.0f, 1f);
                        upgrade.transform.localEulerAngles = Vector3.zero;

                        GameObject UpgradeDecor = Instantiate(Resources.Load("UpgradeDecor")) as GameObject;
                        UpgradeDecor.transform.parent = GameObject.Find("Main Camera").transform;


                        GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = false;

                        GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = true;

                        Destroy(GameObject.Find("Loading(Clone)"));

						ButtonsManager.interfataDeschisa = false;

                        Resources.UnloadUnusedAssets();
                    }
                    #endregion

                    #region BackButtonPressed
                    // Back is handled only from Upgrade, which goes to LevelSelect, or from
                    // LevelSelect, which goes to TitleScreen. From any other interface it only
                    // unloads assets.
                    if (generalPlay.buttonPress == "Back" || generalPlay.buttonPress == "Back(Clone)")
                    {
                        if (generalScript.currentInterface == "Upgrade")
                        {
							Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));
                            Destroy(GameObject.Find("UpgradeDecor(Clone)"));

							// The overlay and flags are cleared 2 s later here, but after only 0.2
							// s when going back from LevelSelect.
							Invoke("showTitle",2.0f);
                            generalScript.currentInterface = "LevelSelect";

                            gofromupgrade = true;
                            Instantiate(Resources.Load("Title"));

                            GameObject levelSelect = Instantiate(Resources.Load("LevelSelect")) as GameObject;
                            // The child keeps its local offset when the camera moves, so moving
                            // the camera after parenting still leaves the level select 10 units
                            // ahead.
                            levelSelect.transform.parent = GameObject.Find("Main Camera").transform;
                            levelSelect.transform.localPosition = new Vector3(0f, 0f, 10f);
                            levelSelect.transform.localEulerAngles = Vector3.zero;

                            GameObject mainCam = GameObject.Find("Main Camera");
                            mainCam.transform.position = new Vector3(0f, 0f, 0f);
                            mainCam.transform.rotation = Quaternion.identity;

                            GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = true;

                            GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = false;

                        }
                        else if (generalScript.currentInterface == "LevelSelect")
                        {
							Invoke("showTitle",0.2f);

                            Destroy(GameObject.Find("LevelSelect(Clone)"));

                            generalScript.currentInterface = "TitleScreen";
                            print(Application.loadedLevelName + "  " + generalScript.currentInterface);

                            // The same title camera pose that OnLevelWasLoaded uses for the title
                            // screen.
                            GameObject.Find("Main Camera").transform.position = new Vector3(-2.268342f, 0.4539961f, 1.232891f);
                            GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(12.93f, 0f, 0.4361972f);

                            GameObject titleScreen = Instantiate(Resources.Load("TitleScreen")) as GameObject;
                            titleScreen.transform.parent = GameObject.Find("Main Camera").transform;
                            titleScreen.transform.localPosition = Vector3.zero;
                            titleScreen.transform.localEulerAngles = Vector3.zero;

                            GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = true;
                            GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = false;
                        }

                        // Called after the Destroy calls so that assets used only by the removed
                        // prefabs can be released.
                        Resources.UnloadUnusedAssets();
                    }
                    #endregion
                }
                else
                {
                    #region PlayButtonPressed
                    // LoadLevel does not stop this method, so the assignment that follows and the
                    // playButton reset still run before the scene changes.
                    if (generalPlay.buttonPress == "RestartLevel")
                    {
                        Application.LoadLevel("Level1");
                        generalPlay.buttonPress = "Pressed";
                    }
                    else if (generalPlay.buttonPress == "Start")
                    {
                        // Upgrade levels are written to PlayerPrefs before Level1 loads, but only
                        // for the Start button.
                        SaveUpgrades();
                        Application.LoadLevel("Level1");
                    }
                    else
                    {
                        Application.LoadLevel("Level1");
                    }
                    // Cleared so that the next loading completion takes the menu path again.
                    generalPlay.playButton = false;
                    Resources.UnloadUnusedAssets();
                    #endregion
                }
            }
        }

		/// <summary>
		/// Scene index 1 rebuilds a menu. Any other index starts the game music instead.
		/// </summary>
		void OnLevelWasLoaded(int iLevel)
		{
            titletolevelselect = false;
            
			if(iLevel == 1)
			{
			
				// A currentInterface still holding the clone name means a return to the title
				// screen. Any other value leads to level select.
				if(generalScript.currentInterface == "TitleScreen(Clone)")
				{

                    generalScript.currentInterface = "TitleScreen";

                    Instantiate(Resources.Load("Title"));

                    GameObject.Find("Main Camera").transform.position = new Vector3(-2.268342f, 0.4539961f, 1.232891f);
                    GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(12.93f, 0f, 0.4361972f);

			    	GameObject titleScreen = Instantiate(Resources.Load("TitleScreen")) as GameObject;
                    titleScreen.transform.parent = GameObject.Find("Main Camera").transform;
		    	    titleScreen.transform.localPosition = Vector3.zero;
		    	    titleScreen.transform.localEulerAngles = Vector3.zero;

                    soundManager.AddLoopSound("MenuSound", true, 1f, true);

                    // stopMusic equal to 1 stops the loop right after it starts, so the music
                    // setting holds across scenes.
                    if (generalPlay.stopMusic == 1)
                    {
                        soundManager.stopLoopSounds();
                    }

				    GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = true;
				    GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = false;

				}
				else
				{
					GameObject mainCam = GameObject.Find("Main Camera");
					
					buttonManager.setCamera(mainCam);

					Destroy(GameObject.Find(generalScript.currentInterface + "(Clone)"));
					
					// The flags are set true and then cleared when numeMenuPress equals
					// "withoutAD" or hitMenu is true. For example, "menuFromWin" with hitMenu
					// false leaves them true until showTitle runs 2 s later.
					ButtonsManager.interfataDeschisa = true;
					LevelManager.interfataDeschisa = true;
					
					if((LevelManager.numeMenuPress!="menuFromWin" && LevelManager.numeMenuPress!="menuFromLost" && LevelManager.numeMenuPress=="withoutAD") || LevelManager.hitMenu == true)
					{
						ButtonsManager.interfataDeschisa = false;
						LevelManager.interfataDeschisa = false;
					}

                    generalScript.currentInterface = "LevelSelect";

                    Instantiate(Resources.Load("Title"));

					GameObject levelSelect = Instantiate(Resources.Load("LevelSelect")) as GameObject;
					levelSelect.transform.parent = mainCam.transform;
                    levelSelect.transform.localPosition = new Vector3(0f, 0f, 10f);
                    levelSelect.transform.localEulerAngles = Vector3.zero;

                    mainCam.transform.position = new Vector3(0f, 0f, 0f);
                    mainCam.transform.rotation = Quaternion.identity;

					GameObject.Find("Main CameraAll").GetComponent<SmoothFollowTitle>().enabled = true;
					GameObject.Find("Main CameraAll").GetComponent<CameraRotate>().enabled = false;

                    Invoke("showTitle", 2f);
				}
			}
			else
			{
                soundManager.AddLoopSound("GameSound", true, 1f, true);

                if (generalPlay.stopMusic == 1)
                {
                    soundManager.stopLoopSounds();
                }
			}

		    // Cleared on every load so that the next LoadingAnimationComplete does not reload
		    // "Interfaces" again.
		    generalScript.pausePress = false;
		}

     
        /// <summary>
        /// Writes the upgrade levels and spendable coins from GeneralScript under fixed PlayerPrefs
        /// keys.
        /// </summary>
        void SaveUpgrades()
        {
            PlayerPrefs.SetInt("caroserieUpgrade", generalScript.caroserieUpgrade);
            PlayerPrefs.SetInt("motorUpgrade", generalScript.motorUpgrade);
            PlayerPrefs.SetInt("rotiUpgrade", generalScript.rotiUpgrade);
            PlayerPrefs.SetInt("totalCoinsForSpent", generalScript.totalCoinsForSpent);
        }
        
  

        void OnApplicationPause(bool stare)
        {
        }
}
