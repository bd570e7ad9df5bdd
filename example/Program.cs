// The start: plays the engine's part for the game's scripts on the engine stand-in. It builds the
// scene and assets that the editor would, loads the menu as the boot scene would, and presses
// buttons, hits a mine and raises a Facebook result as a player and the engine would.
using System.Collections.Generic;
using UnityEngine;

public class Program
{
    public static GameObject BuildScene()
    {
        Engine.Reset();
        // The array position is the index that OnLevelWasLoaded receives. Loading "Interfaces"
        // sends 1, loading "Level1" sends 2, and a name missing from the list sends -1.
        Application.levelNames = new string[] { "Boot", "Interfaces", "Level1" };

        GameObject loading = new GameObject("Loading");
        loading.AddComponent<DestroyLoading>();
        // Store takes a GameObject and its children out of the scene. GameObject.Find never finds
        // the stored object and it gets no Start or Update. Only copies made by Instantiate, named
        // with "(Clone)", enter the scene, which is why Report looks for that suffix.
        Resources.Store("Loading", loading);
        foreach (string screen in new string[] { "Title", "TitleScreen", "Upgrade", "UpgradeDecor" })
        {
            Resources.Store(screen, new GameObject(screen));
        }
        GameObject levelSelect = new GameObject("LevelSelect");
        // The child is attached before Store, so it leaves the scene together with its parent, and
        // each LevelSelect copy carries its own.
        Child(levelSelect, "LevelSelectManager", Vector3.zero).AddComponent<LevelSelectManager>();
        Resources.Store("LevelSelect", levelSelect);
        foreach (string blastName in new string[] { "Explosion_Fire", "Explosion_Dirt" })
        {
            GameObject blast = new GameObject(blastName);
            blast.AddComponent<ExplosionBlast>();
            Child(blast, "Particles", Vector3.zero).SetActive(false);
            // A copy is named after the object ("Explosion_Fire(Clone)"), not after this path, so
            // that is the name Report searches for.
            Resources.Store("Explosions/" + blastName, blast);
        }
        foreach (string sound in new string[] { "MenuSound", "GameSound", "Explosion_01" })
        {
            AudioClip clip = new AudioClip();
            clip.name = sound;
            // SoundManager loads "Sounds/" + name, so a sound played under any other name gets a
            // null clip. Report reads clip.name of each playing source, so it would fail on such a
            // source.
            Resources.Store("Sounds/" + sound, clip);
        }

        GameObject cameraAll = new GameObject("Main CameraAll");
        cameraAll.AddComponent<CameraAnimationUpgrade>();
        cameraAll.AddComponent<SmoothFollowTitle>();
        cameraAll.AddComponent<CameraRotate>();
        Child(cameraAll, "Main Camera", Vector3.zero);

        GameObject car = new GameObject("MainCar");
        car.tag = "Player";
        car.transform.position = new Vector3(0f, 0f, 20f);
        // AddExplosionForce divides by mass. At equal force and distance, the car's velocity
        // change is 1/1500 of that of an object made by Body, whose mass stays 1.
        car.AddComponent<Rigidbody>().mass = 1500f;
        car.AddComponent<CarController>();
        car.AddComponent<EnableDisableParts>();
        // This builds five numbered sets, 1 to 5, each with engine, body and four wheels, all
        // direct children of the car; ShownParts later reports which of them are active.
        for (int i = 1; i <= 5; i++)
        {
            Part(car, "Motor" + i, new Vector3(0f, 0.5f, 1.5f));
            Part(car, "Caroserie" + i, new Vector3(0f, 0.5f, 0f));
            // The first letter picks the axle (F gives z 1.5, R gives -1.5) and the second the
            // side (L gives x -1, R gives 1). For example, FL4 sits at the car's (0, 0, 20) plus
            // (-1, 0, 1.5), which is world (-1, 0, 21.5).
            foreach (string wheel in new string[] { "FL", "RL", "FR", "RR" })
            {
                // A wheel's collider sits three levels below the car.
                GameObject roata = Child(car, "Roata" + wheel + i, new Vector3(wheel[1] == 'L' ? -1f : 1f, 0f, wheel[0] == 'F' ? 1.5f : -1.5f));
                // Only the innermost object gets the Player tag and a Collider. RoataFL4Collider,
                // at (-1, 0, 21.5), is the collider that Main hands to the mine, 0.5 away from it.
                Part(Child(roata, "Janta", Vector3.zero), "Roata" + wheel + i + "Collider", Vector3.zero);
            }
        }

        // SoundManager comes first so GeneralScript's Awake finds it.
        GameObject general = new GameObject("GeneralScript");
        general.AddComponent<SoundManager>();
        general.AddComponent<ButtonsManager>();
        general.AddComponent<GeneralScript>();
        general.AddComponent<CustomTween>();
        return general;
    }

    /// <summary>
    /// The parent must be set before localPosition. The parent setter keeps the world position, so
    /// an offset assigned earlier would be rewritten. For example, (0, 0.5, 0) set before parenting
    /// under the car at z 20 would become (0, 0.5, -20).
    /// </summary>
    static GameObject Child(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        child.transform.localPosition = localPosition;
        return child;
    }

    /// <summary>
    /// Like the car, each part is tagged Player and holds an enabled Collider, which
    /// Physics.OverlapSphere returns while the part is active.
    /// </summary>
    static GameObject Part(GameObject parent, string name, Vector3 localPosition)
    {
        GameObject part = Child(parent, name, localPosition);
        part.tag = "Player";
        part.AddComponent<Collider>();
        return part;
    }

    // The scene after its first frame, with the menu loaded as the boot scene would load it.
    public static GameObject Boot()
    {
        GameObject general = BuildScene();
        // This first frame sends Start to every script before any level is requested, so Start
        // runs before OnLevelWasLoaded. LoadLevel only marks the level; the first frame of Run
        // then loads it and sends index 1.
        Engine.Step(0.125f);
        Application.LoadLevel("Interfaces");
        Run(0.25f);
        return general;
    }

    // Frames of 1/8 s for the given time.
    public static void Run(float seconds)
    {
        // Steps of 0.125 are exact in float, so Run(0.75f) makes 6 frames and Run(2f) makes 16.
        // Other lengths round up: 0.3 gives 3 frames (t = 0, 0.125, 0.25).
        for (float t = 0f; t < seconds; t += 0.125f)
        {
            Engine.Step(0.125f);
        }
    }

    // A button press as ButtonsManager makes it: input blocked, the button stored and a loading
    // overlay tweened in, whose end calls LoadingAnimationComplete; then frames for 3/4 s.
    public static void Press(GameObject general, string button, bool play)
    {
        ButtonsManager buttons = general.GetComponent<ButtonsManager>();
        // Main reads this flag after each press and, if it is still set after the 3/4 s, runs 2 s
        // more.
        ButtonsManager.interfataDeschisa = true;
        buttons.buttonPress = button;
        buttons.playButton = play;
        // Instantiate sends Awake to the copy and its children at once, before the tween is set
        // up.
        GameObject loading = Object.Instantiate(Resources.Load("Loading")) as GameObject;
        general.GetComponent<CustomTween>().CustomTweenType("ScaleFrom", loading, 0f, 0f, 0f, 0.5f, OnCompleteMethod: "LoadingAnimationComplete");
        Run(0.75f);
    }

    // A mine as a level holds it: a trigger collider with Explosion, started on the next frame.
    public static GameObject Mine(Explosion.explosionType type, int maxHits)
    {
        GameObject mine = new GameObject("Mine");
        // The mine sits 0.5 from RoataFL4Collider, about 2.24 from the car at (0, 0, 20), and
        // about 2.83 from the barrel that Main places at (-3, 0, 24).
        mine.transform.position = new Vector3(-1f, 0f, 22f);
        mine.AddComponent<Collider>();
        // AddComponent sends Awake before explosion and maxHits are set, so Awake sees the
        // defaults; the frame below sends Start after both are set.
        mine.AddComponent<Explosion>().explosion = type;
        mine.GetComponent<Explosion>().maxHits = maxHits;
        Engine.Step(0.125f);
        return mine;
    }

    /// <summary>
    /// Rigidbody is not a MonoBehaviour, so this body gets no messages and only its velocity
    /// changes.
    /// </summary>
    public static Rigidbody Body(Vector3 position)
    {
        GameObject body = new GameObject("Body");
        body.transform.position = position;
        body.AddComponent<Collider>();
        return body.AddComponent<Rigidbody>();
    }

    public static List<string> ShownParts()
    {
        List<string> shown = new List<string>();
        Transform car = GameObject.Find("MainCar").transform;
        for (int i = 0; i < car.childCount; i++)
        {
            // Find returns only active objects whose parents are active, so a part is kept only
            // when it and the car are active. Find returns the first match in the scene, so this
            // relies on part names being unique.
            if (GameObject.Find(car.GetChild(i).name) != null)
            {
                shown.Add(car.GetChild(i).name);
            }
        }
        return shown;
    }

    static void Report(GameObject general, string step, string detail)
    {
        List<string> shown = new List<string>();
        foreach (string name in new string[] { "Title", "TitleScreen", "LevelSelect", "Upgrade", "UpgradeDecor", "Loading", "Explosion_Fire" })
        {
            if (GameObject.Find(name + "(Clone)") != null)
            {
                shown.Add(name);
            }
        }
        // A new list is made so that adding the fx sounds leaves SoundManager's own loopSounds
        // unchanged. Stopped sources stay in both lists but fail isPlaying.
        List<AudioSource> sounds = new List<AudioSource>(GeneralScript.soundManagerRef.loopSounds);
        sounds.AddRange(GeneralScript.soundManagerRef.fxSounds);
        foreach (AudioSource source in sounds)
        {
            if (source.isPlaying)
            {
                shown.Add("playing " + source.clip.name);
            }
        }
        // loadedLevelName stays null until a frame loads the first pending level.
        System.Console.WriteLine(step + ": screen " + general.GetComponent<GeneralScript>().currentInterface + ", level " + Application.loadedLevelName
            + ", input " + (ButtonsManager.interfataDeschisa ? "blocked" : "open") + ", banner " + (AdmobAd.bannerShown ? "shown" : "hidden")
            + ", [" + string.Join(", ", shown) + "]" + detail);
    }

    public static void Main()
    {
        GameObject general = Boot();
        GeneralScript generalScript = general.GetComponent<GeneralScript>();
        Report(general, "Interfaces loaded", "");
        general.SendMessage("reclamaTopCenter", null);
        Report(general, "Top banner", ", " + AdmobAd.bannerType + " at " + AdmobAd.bannerLayout + ", unit " + AdmobAd.bannerAdUnitId);
        foreach (string button in new string[] { "Arcade", "Upgrade(Clone)", "Back", "Back", "Continue" })
        {
            Press(general, button, false);
            Report(general, button + " pressed", ", camera at " + GameObject.Find("Main Camera").transform.position);
            if (ButtonsManager.interfataDeschisa)
            {
                Run(2f);
                Report(general, "2 s later", "");
            }
        }

        generalScript.motorUpgrade = 2;
        generalScript.caroserieUpgrade = 3;
        generalScript.rotiUpgrade = 4;
        generalScript.totalCoinsForSpent = 120;
        GameObject.Find("MainCar").GetComponent<EnableDisableParts>().EnableDisable();
        Report(general, "Upgrades chosen", ", car shows " + string.Join(" ", ShownParts()));
        Press(general, "Start", true);
        // GetInt gives 0 for a key that was never set, so a 0 here can also mean nothing was
        // saved.
        Report(general, "Start pressed", ", saved: body " + PlayerPrefs.GetInt("caroserieUpgrade") + ", engine " + PlayerPrefs.GetInt("motorUpgrade")
            + ", wheels " + PlayerPrefs.GetInt("rotiUpgrade") + ", coins " + PlayerPrefs.GetInt("totalCoinsForSpent"));
        Run(3f);
        Report(general, "3 s later", "");

        Rigidbody barrel = Body(new Vector3(-3f, 0f, 24f));
        // Mine has already run a frame, so the mine's Start has run. OnTriggerEnter is sent by
        // hand with the wheel's collider, as the engine would send it on contact.
        Mine(Explosion.explosionType.Explosion_Fire, 1).SendMessage("OnTriggerEnter", GameObject.Find("RoataFL4Collider").GetComponent<Collider>());
        Report(general, "Car drives onto a mine", ", car velocity " + GameObject.Find("MainCar").GetComponent<Rigidbody>().velocity);
        Run(0.125f);
        Report(general, "Blast", ", barrel velocity " + barrel.velocity);
        Run(2f);
        Report(general, "2 s later", "");

        // pausePress is set before Press, so the Menu press is made while paused; Report then
        // shows whether it is still set.
        generalScript.pausePress = true;
        Press(general, "Menu", false);
        Report(general, "Menu pressed in pause", ", pause " + generalScript.pausePress);
        Run(2f);
        Report(general, "2 s later", "");
        FbEvents.onUserInfoLoaded += delegate(FbUser user)
        {
            System.Console.WriteLine("Facebook user loaded: " + user.name + ", score " + user.score);
        };
        FbUser player = new FbUser();
        player.name = "Ana";
        player.score = 120;
        FbEvents.userInfoLoaded(player);
    }
}
