/*
 * When an enemy collider enters, hides that whole enemy, re-enables the parent car's box collider
 * and resumes its hoMove path.
 */
using UnityEngine;

public class EnemyEnteranceDetection : MonoBehaviour {

	public GameObject parentCar;

	void OnTriggerEnter(Collider other)
	{
		if( other.gameObject.GetComponent<EnemyColliderDetection>()!=null)
		{
			other.gameObject.GetComponent<EnemyColliderDetection>().enemyScript.gameObject.SetActive(false);
			
			parentCar.GetComponent<BoxCollider>().enabled=true;

			parentCar.GetComponent<hoMove>().Resume();
          
		}

	}
}
