using UnityEngine;

public class EndLevelScaling_scr : MonoBehaviour
{

    public float ScaleRate = 0.01f;
    public GameObject[] Levels = new GameObject[50];
	// Use this for initialization
	void Start ()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
        //scales the levels down to blcak dots and then destroys them
        for (int i = 0; i < Levels.Length; i++)
        {
            if (Levels[i] != null)
            {
                // Each frame shrinks x and y by ScaleRate of their current size, leaving z alone.
                // With 0.01, a scale of 1 becomes 0.99^n and drops under 0.004 after about 550
                // frames.
                Levels[i].transform.localScale -= new Vector3(ScaleRate * Levels[i].transform.localScale.x, ScaleRate * Levels[i].transform.localScale.y, 0);
                if (Levels[i].transform.localScale.x < 0.004)
                {
                    // Destroyed objects compare equal to null afterwards, so the check above skips
                    // their slots.
                    Destroy(Levels[i]);
                }
            }
        }
	}
}
