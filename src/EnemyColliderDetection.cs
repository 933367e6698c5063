/*
 * Forwards damage, health reads and death from one body or head collider to its Enemy; head hits
 * deal a flat 1000 whatever the weapon's amount.
 */
using UnityEngine;

public class EnemyColliderDetection : MonoBehaviour {

	public Enemy enemyScript;
	
	public enum EnemyColliderPart{body,head}
	
	public EnemyColliderPart enemyColliderPart;
	
	public void Call_Damage(float weaponDamgeAmount)
	{
		if (enemyColliderPart == EnemyColliderPart.body) {
			enemyScript.DoDemage(weaponDamgeAmount);
		}
		
		if (enemyColliderPart == EnemyColliderPart.head) {
			enemyScript.DoDemage(1000);
		}
		
	}
	
	public float GetEnemy_Health()
	{
		return enemyScript.Get_Health();
	}

	public void Call_Death()
	{
		enemyScript.Death ();
	}
}
