using UnityEngine;

/// <summary>
/// Removes the loading overlay three seconds after it is spawned.
/// </summary>
public class DestroyLoading : MonoBehaviour {


	// Use this for initialization
	void Start () 
	{
		Destroy(gameObject,3f);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
