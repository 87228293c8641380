/*
 * Exposes the prefab Transforms assigned in the Inspector through static fields, so other code can
 * reach them without holding a reference to this component. Start copies each instance field into
 * its static twin.
 */
using UnityEngine;

public class PrefabCollection_scr : MonoBehaviour {
	
	public Transform IOBJ_Player1Goal;
	public Transform IOBJ_Player2Goal;
	public Transform IPlayer1;
	public Transform IPlayer2;
	public Transform ITile_Solid;
	public Transform ITile_JumpThrough;
	public Transform ITile_Ladder;
	public Transform ITile_Diagonal;
	
	/// <summary>
	/// These statics stay null until Start has run, so reading them earlier yields null.
	/// </summary>
	public static Transform OBJ_Player1Goal;
	public static Transform OBJ_Player2Goal;
	public static Transform Player1;
	public static Transform Player2;
	public static Transform Tile_Solid;
	public static Transform Tile_JumpThrough;
	public static Transform Tile_Ladder;
	public static Transform Tile_Diagonal;
	
	// Use this for initialization
	void Start () {
		OBJ_Player1Goal = IOBJ_Player1Goal;
		OBJ_Player2Goal = IOBJ_Player2Goal;
		Player1 = IPlayer1;
		Player2 = IPlayer2;
		Tile_Solid = ITile_Solid;
		Tile_JumpThrough = ITile_JumpThrough;
		Tile_Ladder = ITile_Ladder;
		Tile_Diagonal = ITile_Diagonal;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
