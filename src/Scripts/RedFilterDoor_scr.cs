using UnityEngine;

public class RedFilterDoor_scr : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	void OnTriggerEnter (Collider col)
	{
		// The parent's collider keeps whatever state the last entering object set, because exit
		// changes nothing.
		if(col.tag == "Red" || col.gameObject.name == "Player1" )
		{
            //If Red blocker or Player1
            transform.parent.GetComponent<BoxCollider>().enabled = true;            
        }
		else
		{
            //if not Red blocker or player1
            transform.parent.GetComponent<BoxCollider>().enabled = false;
        
        }
		
	}
}
