/*
 * When a collider carrying a dead Enemy enters this trigger, the global alert flag is set and the
 * scene's GameOverScript fails the mission.
 */
using UnityEngine;

public class DeadEnemyFinder : MonoBehaviour {

	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.GetComponent<Enemy> () != null) {

			if (other.gameObject.GetComponent<Enemy>().isDead==true) {
			
				GameConstants.isEnemyAlerted=true;
				
				Debug.Log ("dead Enemy is Detected by Other Enemy");

				GameObject.Find("GameOverScript").GetComponent<GameOverScript>().MissionFailed(0.5f);

			}
	}

		

}
}
