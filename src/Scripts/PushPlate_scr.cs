/*
 * Counts how many player objects are inside this trigger and keeps Active true while at least one
 * remains.
 */
using UnityEngine;

public class PushPlate_scr : MonoBehaviour 
{	
	public bool Active = false;
	private int Players;

	void OnTriggerEnter (Collider myCol)
	{
		if(myCol.gameObject.name == "Player1" || myCol.gameObject.name == "Player2"){
			// Counted per entry, so with both players on the plate both must leave to clear it.
			Players++;
			Active = true;
		}
	}
	
	void OnTriggerExit (Collider myCol)
	{
		if(myCol.gameObject.name == "Player1" || myCol.gameObject.name == "Player2"){
			Players--;
			Active = Players > 0;
		}	
	}
}
