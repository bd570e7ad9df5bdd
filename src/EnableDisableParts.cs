/*
 * Makes the car show only the parts that match the upgrade levels stored in GeneralScript.
 * EnableDisable first turns on every child subtree and then turns off, by name, the Motor,
 * Caroserie and RoataFL/RL/FR/RR variants that should be hidden.
 */
using UnityEngine;

public class EnableDisableParts : MonoBehaviour {

    GeneralScript generalScript;
	// Use this for initialization
	void Start () 
	{
        generalScript = GameObject.Find("GeneralScript").GetComponent<GeneralScript>();

	}

    public void  EnableDisable()
    {
	    // GameObject.Find only finds active objects, so every part is activated first or the Find
	    // calls below would return null.
	    for(int i=0; i < transform.childCount; i++)
		{
			transform.GetChild(i).gameObject.SetActiveRecursively(true);
		}
		
		for(int i=1; i<=5; i++)
		{
			// Below level 4 only the motors above the current level are hidden; at 2, Motor3 to
			// Motor5 go and Motor1 and Motor2 stay. From 4 up, every motor except the current one
			// is hidden.
			if(generalScript.motorUpgrade < 4 && generalScript.motorUpgrade+i <= 5)
			{
				GameObject.Find("Motor" + (generalScript.motorUpgrade+i)).SetActive(false);
			}
			else if(i != generalScript.motorUpgrade && generalScript.motorUpgrade >= 4)
			{
                GameObject.Find("Motor" + i).SetActive(false);
			}
			
			if(i != generalScript.caroserieUpgrade)
			{
				GameObject.Find("Caroserie" + i).SetActive(false);
			}
		}
		
		for(int i=1; i<=5; i++)
		{
			if(i != generalScript.rotiUpgrade)
			{
				GameObject.Find("RoataFL" + i).SetActive(false);
				GameObject.Find("RoataRL" + i).SetActive(false);
				GameObject.Find("RoataFR" + i).SetActive(false);
				GameObject.Find("RoataRR" + i).SetActive(false);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
