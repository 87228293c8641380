/*
 * Makes a player entering this trigger a child of this object's parent so it rides along, and
 * detaches it to the scene root when it leaves.
 */
using UnityEngine;

public class Parenting_scr : MonoBehaviour
{
    void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            Col.gameObject.transform.parent = null;
        }
    }

    void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            Col.gameObject.transform.parent = transform.parent;
        }
    }
}
