/*
 * Spins a hazard and restarts the level on player contact: a touch plays the death animation on
 * GO_SYSTEM and reloads the current scene one second later.
 */
using UnityEngine;
using System.Collections;

public class Saw_scr : MonoBehaviour 
{
	public float Speed;
	
	private GameObject GO_SYSTEM;
	
	// Use this for initialization
	void Start () 
	{
		GO_SYSTEM = GameObject.Find ("GO_SYSTEM");
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The int Random.Range excludes 100, so 89 of 100 values (11 to 99) rotate the saw this
		// frame, giving an uneven spin.
		if(Random.Range(0,100) > 10)
		transform.localEulerAngles += new Vector3(0,0,Speed);
		
	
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
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel(Application.loadedLevel);
	}
}
