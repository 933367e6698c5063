/*
 * Places playerModel on the current level's spawn point when the scene starts, copying that
 * point's position and rotation.
 */
using UnityEngine;

public class PlayerLevelSpawnPoint : MonoBehaviour
{
	public GameObject[] spawnPoints;		//Stores all the spawn points.

	public GameObject playerModel;
	private int newLevel_Number;


	// Use this for initialization
	void Start ()
	{
		newLevel_Number = GameConstants.LevelNo;

		SetPlayer_NewPosition ();
	}

	private void SetPlayer_NewPosition ()
	{
		// Levels count from 1, so level 3 uses spawnPoints[2]; the array needs at least LevelNo
		// entries.
		playerModel.transform.position = spawnPoints [newLevel_Number - 1].transform.position;
		playerModel.transform.eulerAngles = spawnPoints [newLevel_Number - 1].transform.eulerAngles;
	}


}
