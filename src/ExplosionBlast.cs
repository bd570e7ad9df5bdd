/*
 * On spawn, activates all its children and pushes every rigidbody whose collider lies within
 * radius away from its position. It then destroys itself 2 s later.
 */
using UnityEngine;

public class ExplosionBlast : MonoBehaviour
{
   
    public int force = 3;
    public int radius = 10;

    // Use this for initialization
    void Start ()
    {
        for(int i=0; i < transform.childCount; i++)
	    {
	        transform.GetChild(i).gameObject.SetActive(true);
	    }
	    
	    Vector3 explosionPosition = transform.position;
	    Collider[] colliders = Physics.OverlapSphere(explosionPosition, radius);
	    foreach (Collider hit in colliders)
	    {
	        // Colliders without a rigidbody are skipped.
	        if (hit.rigidbody)
	        hit.rigidbody.AddExplosionForce(force, explosionPosition, radius, 6);
	    }
	    
	    Destroy(gameObject,2f);
	}
}
