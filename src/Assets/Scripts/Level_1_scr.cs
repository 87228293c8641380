using UnityEngine;

public class Level_1_scr : MonoBehaviour {

	private GameObject Player1;
	private GameObject Player2;

	// Use this for initialization
	void Start () {

		// Both players are looked up by name once, so the scene must contain them.
		Player1 = GameObject.Find("Player1");
		Player2 = GameObject.Find("Player2");

	}
	
	// Update is called once per frame
	void Update () {

		if(Player1.transform.position.x >= Player2.transform.position.x - 2)
		{

		}



	}
}
