/*
 * Activates gameObjectToChange, which starts inactive. This happens the first time Show is set
 * while objects named Player1 and Player2 are both inside this trigger, and Used stops it from
 * happening again.
 */
using UnityEngine;

public class EnableGO_scr : MonoBehaviour {
	
	public GameObject gameObjectToChange;
	public bool Show;
	public bool Player1Colliding;
	public bool Player2Colliding;
	public bool Used;
	
	// Use this for initialization
	void Start () 
	{	
		Used = false;
		gameObjectToChange.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	if(Show == true)
	 {
		 if(Used == false)
		 {
			 if(Player1Colliding == true && Player2Colliding == true)
			 {
				 gameObjectToChange.SetActive(true);
				 Used = true;
			 }
		 }
	 }
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Players are matched by exact object name; any other collider is ignored.
		if(col.gameObject.name == "Player1")
		{
			Player1Colliding  = true;
		}
		
		if(col.gameObject.name == "Player2")
		{
			Player2Colliding = true;
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		if(col.gameObject.name == "Player1")
		{
			Player1Colliding  = false;
		}
		
		if(col.gameObject.name == "Player2")
		{
			Player2Colliding = false;
		}
	}
}
