/*
 * Deals melee damage when this hand or leg collider enters an object that has
 * EnemyColliderDetection: 5 damage for a hand hit and 10 for a leg hit.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TpsHit : MonoBehaviour
{
    public TpsHit.HitTpe hitType;

    private void Start()
    {
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider other)
    {
        if (!(other.gameObject.GetComponent<EnemyColliderDetection>() != null))
            return;
        Debug.Log("Hit Damage called");
        // If the enemy's health is already zero or below, any hit calls Call_Death instead of
        // dealing damage.
        if (other.gameObject.GetComponent<EnemyColliderDetection>().GetEnemy_Health() > 0.0)
        {
            if (this.hitType == TpsHit.HitTpe.hand)
                other.gameObject.GetComponent<EnemyColliderDetection>().Call_Damage(5f);
            else if (this.hitType == TpsHit.HitTpe.leg)
                other.gameObject.GetComponent<EnemyColliderDetection>().Call_Damage(10f);
        }
        else
            other.gameObject.GetComponent<EnemyColliderDetection>().Call_Death();
    }

    public enum HitTpe
    {
        hand,
        leg,
    }
}
