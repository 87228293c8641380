/*
 * Kills players on contact: either named player entering the trigger plays the saw death animation
 * and reloads the current scene half a second later.
 */
using UnityEngine;
using System.Collections;

public class Spike_scr : MonoBehaviour 
{
	
	
	private GameObject GO_SYSTEM;
	
	// Use this for initialization
	void Start () 
	{
		GO_SYSTEM = GameObject.Find ("GO_SYSTEM");
		
	}
	
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.name == "Player1" || col.gameObject.name == "Player2")
		{
			GO_SYSTEM.GetComponent<Animation_scr>().PlaySawDeath();
			StartCoroutine("Death");
		}                    	
	}
	
	IEnumerator Death()
	{
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel(Application.loadedLevel);
	}
}
