/*
 * On player entry, hides the grandparent object of the player's collider, flags the level
 * complete, reports success and shows the destination stay object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FinalDestination : MonoBehaviour {

	public GameOverScript gameOverScript;
	
	public GameObject destinationStay_Object;
	public GameObject finalDestinationCamera;
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag=="Player") {
			
			other.transform.parent.parent.gameObject.SetActive (false);

			// The flag also halts EnemyRayCast's player detection.
			GameConstants.isLevelComplete=true;

			gameOverScript.MissionSuccessful();
			
			destinationStay_Object.SetActive (true);

			// Moves the camera 4 units along x over 5 seconds, then back, repeating.
			iTween.MoveTo(finalDestinationCamera,iTween.Hash("x",finalDestinationCamera.transform.position.x+4,"time",5f,"looptype",
			                                                 iTween.LoopType.pingPong,"easetype",iTween.EaseType.linear));
		}
	}
}
