/*
 * A trigger hazard that, when the player touches it, plays a sound, pushes the car and spawns an
 * explosion effect. On entry by a Player-tagged collider it disables its own collider and plays
 * Explosion_01. It then adds an explosion force to a rigidbody found by walking up from the
 * collider, with less force at higher rotiUpgrade. Last it calls StartExplosion, which spawns the
 * particle prefab once its hit counter reaches zero.
 */
using UnityEngine;

public class Explosion : MonoBehaviour 
{

    /// <summary>
    /// ToString of the chosen value is the prefab name loaded from Resources/Explosions, so enum
    /// names must match the prefab names.
    /// </summary>
    public enum explosionType  	//Dynamic lists of animations
    {
        Explosion_Fire,
        Explosion_Dirt
    }

	private bool isHit;																				//Check if the object is hit
	private int realHits;																			//Sets hits as maxHits
	public int maxHits;																			//Set the real maximum ammount of hits
	public float carDamange;																		//defines how muck will the car be afected by the explosion
	GeneralScript generalScript;
    ButtonsManager buttonsManager;
	public explosionType explosion;      
    																			//Defines explosion type from inspector

	// Use this for initialization
	void Start () 
	{
		// Copied so the countdown starts from the value set in the Inspector.
		realHits = maxHits;
		generalScript =GameObject.Find("GeneralScript").GetComponent<GeneralScript>();
        buttonsManager = GameObject.Find("GeneralScript").GetComponent<ButtonsManager>();
	}

    /// <summary>
    /// Each call decrements realHits and spawns the effect once it is zero or below. With realHits
    /// 3, the third call spawns it, and every later call spawns another.
    /// </summary>
    public void StartExplosion()
    {
	    realHits--;

	    if(realHits <= 0)
	    {
		    GameObject go = (GameObject)Instantiate(Resources.Load("Explosions/" + (explosion).ToString()));		//Loads the particle by name from resources and places it at the object
		    go.transform.position = gameObject.transform.position;
	    }
    }
	
	void OnTriggerEnter(Collider other) 
	{

		if(other.tag == "Player")	//Check if explosion has hit the player
		{
			// Disabling the trigger lets one object explode only once.
			GetComponent<Collider>().enabled = false;

			// Setting the counter to 1 makes the StartExplosion call at the end spawn the effect
			// on this first hit, whatever maxHits was.
			realHits = 1;

            // For colliders named with "Roata" the rigidbody is taken three parents up. For other
            // Player colliders it is one parent up.
            if (other.name.Contains("Roata"))
            {
                GeneralScript.soundManagerRef.AddFxSound("Explosion_01", false, 1f);

                // With stopFx equal to 1 the sound is stopped right after it starts.
                if (buttonsManager.stopFx == 1)
                {
                    GeneralScript.soundManagerRef.stopFxSounds();
                }
                
                // The force is 550000 at level 0 and drops by 50000 per level to 300000 at level
                // 5, with radius 10 and upwards modifier 6. Any level outside 0 to 5 applies no
                // force.
                if (generalScript.rotiUpgrade == 0)
                {

                    other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(550000f, other.collider.gameObject.transform.position, 10f, 6);
                }

                if (generalScript.rotiUpgrade == 1)
                {
                    other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(500000f, other.collider.gameObject.transform.position, 10f, 6);
                }


                if (generalScript.rotiUpgrade == 2)
                {
                    other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(450000f, other.collider.gameObject.transform.position, 10f, 6);
                }

                if (generalScript.rotiUpgrade == 3)
                {
                    other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(400000f, other.collider.gameObject.transform.position, 10f, 6);
                }

                if (generalScript.rotiUpgrade == 4)
                {
                    other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(350000f, other.collider.gameObject.transform.position, 10f, 6);
                }

                if (generalScript.rotiUpgrade == 5)
                {
                    other.collider.transform.parent.transform.parent.transform.parent.rigidbody.AddExplosionForce(300000f, other.collider.gameObject.transform.position, 10f, 6);
                }
            }
            else 
            {
                GeneralScript.soundManagerRef.AddFxSound("Explosion_01", false, 1f);
                
                if (buttonsManager.stopFx == 1)
                {
                    GeneralScript.soundManagerRef.stopFxSounds();
                }

                if (generalScript.rotiUpgrade == 0)
                {

                    other.collider.transform.parent.rigidbody.AddExplosionForce(550000f, other.collider.gameObject.transform.position, 10f, 6);
                }

                if (generalScript.rotiUpgrade == 1)
                {
                    other.collider.transform.parent.rigidbody.AddExplosionForce(500000f, other.collider.gameObject.transform.position, 10f, 6);
                }


                if (generalScript.rotiUpgrade == 2)
                {
                    other.collider.transform.parent.rigidbody.AddExplosionForce(450000f, other.collider.gameObject.transform.position, 10f, 6);
                }

                if (generalScript.rotiUpgrade == 3)
                {
                    other.collider.transform.parent.rigidbody.AddExplosionForce(400000f, other.collider.gameObject.transform.position, 10f, 6);
                }

                if (generalScript.rotiUpgrade == 4)
                {
                    other.collider.transform.parent.rigidbody.AddExplosionForce(350000f, other.collider.gameObject.transform.position, 10f, 6);
                }

                if (generalScript.rotiUpgrade == 5)
                {
                    other.collider.transform.parent.rigidbody.AddExplosionForce(300000f, other.collider.gameObject.transform.position, 10f, 6);
                }
            }

			StartExplosion();
		}
	}
}
