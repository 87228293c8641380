/*
 * Tracks up to ten distinct objects inside this trigger. Entries are added at index NOC. On exit
 * the matching slot is cleared and the later slots shift down by one. IsCollidingWith scans all
 * ten slots.
 */
using UnityEngine;

public class OBLELOR_CollisionInfo_scr : MonoBehaviour
{
	public int NOC = 0;
	
	public GameObject [] ActiveCollisions = new GameObject [10]; 
	
	void OnTriggerEnter(Collider col)
	{
		// Once ten objects are held, any further object is not recorded.
		if(NOC < 10)
		{
			if(IsCollidingWith(col.gameObject)==false)
			{
				ActiveCollisions[NOC] = col.gameObject;
				NOC+=1;
			}
		}
	}
	
	void OnTriggerExit(Collider col)
	{
		for(int i = 0; i < NOC; i++)
		{
			if(col.gameObject ==  ActiveCollisions[i])
			{
				ActiveCollisions[i] = null; 
				NOC -= 1;
                for (int K = i; K < ActiveCollisions.Length - 1; K++)
				{
					ActiveCollisions[K] = ActiveCollisions[K+1];
                }
                ActiveCollisions[ActiveCollisions.Length - 1] = null;
            }	
		}
	}
	
	public bool IsCollidingWith(GameObject Other)
	{
		bool rv = false;
		
		for(int i = 0; i < 10; i++)
		{
			// The scan ignores NOC and relies on emptied slots being null.
			if(Other.gameObject == ActiveCollisions[i] )
			{
				rv = true;
			}
		}
		
		return rv;
	}
}
