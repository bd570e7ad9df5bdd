/*
 * Each test gets a scene from Program.BuildScene and advances the engine one frame. The tests then
 * check car part visibility for the saved upgrade levels, the push and effects of a mine hit, when
 * a mine spawns its explosion, and what the blast does over its two-second life. The field
 * initializer runs before the constructor, so the constructor's step and lookups see the scene
 * just built.
 */
using UnityEngine;
using Xunit;

public class CarTests
{
    GameObject general = Program.BuildScene();
    GeneralScript generalScript;
    Rigidbody car;

    public CarTests()
    {
        // The engine advances one 0.125 s frame before GeneralScript and the MainCar body are
        // looked up.
        Engine.Step(0.125f);
        generalScript = general.GetComponent<GeneralScript>();
        car = GameObject.Find("MainCar").GetComponent<Rigidbody>();
    }

    /// <summary>
    /// Writes the three upgrade levels straight into GeneralScript and calls EnableDisable. The
    /// visible parts come back as an array, so Assert.Equal also checks the order in which
    /// Program.ShownParts lists them.
    /// </summary>
    string[] ShownParts(int motor, int caroserie, int roti)
    {
        generalScript.motorUpgrade = motor;
        generalScript.caroserieUpgrade = caroserie;
        generalScript.rotiUpgrade = roti;
        car.GetComponent<EnableDisableParts>().EnableDisable();
        return Program.ShownParts().ToArray();
    }

    [Fact]
    public void EnableDisable_ShowsTheSavedUpgrades()
    {
        Assert.Equal(new string[] { "Motor1", "Motor2", "Caroserie3", "RoataFL4", "RoataRL4", "RoataFR4", "RoataRR4" }, ShownParts(2, 3, 4));
    }

    [Fact]
    public void EnableDisable_FromEngine4ShowsOneEngine_Body0NoBody_HiddenPartsComeBack()
    {
        // The 2/3/4 set is shown first, so the next call must also hide Motor1, Motor2, Caroserie3
        // and the level-4 wheels, not only show new parts.
        ShownParts(2, 3, 4);
        Assert.Equal(new string[] { "RoataFL1", "RoataRL1", "RoataFR1", "RoataRR1", "Motor4" }, ShownParts(4, 0, 1));
    }

    // The force that the car got, from its velocity: force x (1 - distance / 10) / mass.
    float Hit(string part, int rotiUpgrade)
    {
        generalScript.rotiUpgrade = rotiUpgrade;
        car.velocity = Vector3.zero;
        // The mine receives OnTriggerEnter with the part's collider, as if that part had driven
        // into it.
        Program.Mine(Explosion.explosionType.Explosion_Fire, 3).SendMessage("OnTriggerEnter", GameObject.Find(part).GetComponent<Collider>());
        float distance = (car.transform.position - GameObject.Find(part).transform.position).magnitude;
        // For the hit below, a result of 550000 means velocity times mass equals 550000 × (1 −
        // distance / 10).
        return car.velocity.magnitude * car.mass / (1f - distance / 10f);
    }

    [Fact]
    public void MineHit_PushesTheCar_PlaysTheSound_SpawnsTheBlast()
    {
        // A precision of 0 compares the two values after rounding them to whole numbers.
        Assert.Equal(550000f, Hit("RoataFL1Collider", 0), 0);
        Assert.True(car.velocity.y > 0f);
        Assert.False(GameObject.Find("Mine").GetComponent<Collider>().enabled);
        AudioSource sound = Assert.Single(GeneralScript.soundManagerRef.fxSounds);
        Assert.Equal("Explosion_01", sound.clip.name);
        Assert.True(sound.isPlaying);
        Assert.Equal(22f, GameObject.Find("Explosion_Fire(Clone)").transform.position.z, 3);
    }

    [Fact]
    public void MineHit_WheelLevelLessensThePush_BodyPartsReachTheCar_MutedEffectsStayStopped()
    {
        // With wheel level 5, a wheel hit gives 300000, against 550000 at level 0. A body part at
        // level 3 gives 400000.
        Assert.Equal(300000f, Hit("RoataRR5Collider", 5), 0);
        general.GetComponent<ButtonsManager>().stopFx = 1;
        Assert.Equal(400000f, Hit("Caroserie2", 3), 0);
        // stopFx is set before the second hit, so the second sound exists but must not be playing.
        Assert.False(GeneralScript.soundManagerRef.fxSounds[1].isPlaying);
    }

    [Fact]
    public void StartExplosion_SpawnsOnlyWhenHitsRunOut()
    {
        // With 2 passed to Program.Mine, the first StartExplosion call leaves no clone and the
        // second one makes it.
        Explosion explosion = Program.Mine(Explosion.explosionType.Explosion_Dirt, 2).GetComponent<Explosion>();
        explosion.StartExplosion();
        Assert.Null(GameObject.Find("Explosion_Dirt(Clone)"));
        explosion.StartExplosion();
        Assert.NotNull(GameObject.Find("Explosion_Dirt(Clone)"));
    }

    [Fact]
    public void Blast_ShowsChildren_PushesBodiesInRadiusOnce_RemovesItselfAfter2s()
    {
        // The expected speed of 3 × 0.6 fits the 1 − distance / 10 falloff for a body 4 units out.
        // The body 12 units out is beyond 10, so it gets nothing.
        Rigidbody near = Program.Body(new Vector3(0f, 0f, 4f));
        Rigidbody far = Program.Body(new Vector3(0f, 0f, 12f));
        Object.Instantiate(Resources.Load("Explosions/Explosion_Dirt"));
        Assert.Null(GameObject.Find("Particles"));
        Engine.Step(0.125f);
        Assert.NotNull(GameObject.Find("Particles"));
        Assert.Equal(3f * 0.6f, near.velocity.magnitude, 3);
        Assert.Equal(0f, far.velocity.magnitude);
        Program.Run(1.75f);
        // The speed is unchanged after a further 1.75 s, so the push happened once. At 1.875 s the
        // blast still exists, and at 2.0 s it is gone.
        Assert.Equal(3f * 0.6f, near.velocity.magnitude, 3);
        Assert.NotNull(GameObject.Find("Explosion_Dirt(Clone)"));
        Program.Run(0.125f);
        Assert.Null(GameObject.Find("Explosion_Dirt(Clone)"));
    }
}
