/*
 * Moves a police car back and forth between two targets with a NavMeshAgent and tracks a hit-count
 * health. Start heads for carToTarget. Whenever the car comes within 3 units of the stored
 * destination, Update switches it to the other target. Each DoDemage call removes one point and
 * shrinks the health bar. At zero or below it stops the agent, plays the explosion and destroys
 * the car two seconds later.
 */
using UnityEngine;

public class PoliceCarMovement : MonoBehaviour
{
	private UnityEngine.AI.NavMeshAgent navMeshAgent;

	public Transform carToTarget;
	public Transform car2ndTarget;


	public float policeCar_Chezing_Speed;


	public GameObject HealthBar_Parent;
	public GameObject HealthBar_Child;
	public int Total_Health;
	public int current_Health;
	public ParticleSystem explosion;

	UnityEngine.AI.NavMeshPath path;
	/// <summary>
	/// False while heading to carToTarget, true while heading to car2ndTarget; ChangeDestination
	/// flips it on each arrival.
	/// </summary>
	bool firstTimeReached;

	private Vector3 destination;
	void Start ()
	{
		navMeshAgent = GetComponent<UnityEngine.AI.NavMeshAgent> ();


		// The target's position is read only when a destination is set, so a moving target is
		// followed only at each switch.
		destination = carToTarget.transform.position;
		navMeshAgent.SetDestination (destination);

		current_Health = Total_Health;
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Compares against the stored destination, not the agent's own remaining distance.
		if (Vector3.Distance (destination, this.transform.position) < 3) {

			ChangeDestination ();
		}
	}

	private void ChangeDestination ()
	{
		if (firstTimeReached) {
			destination = carToTarget.transform.position;
			navMeshAgent.SetDestination (destination);
			firstTimeReached = false;
		} else {
			destination = car2ndTarget.transform.position;
			navMeshAgent.SetDestination (destination);
			firstTimeReached = true;
		}
	}

	public int DoDemage ()
	{
		current_Health -= 1;

		Debug.Log ("current health down" + current_Health);

		// The cast avoids integer division; with 3 of 4 health the ratio is 0.25 and the bar scale
		// 0.75.
		float Ratio = 1 - ((float)current_Health / Total_Health);

		HealthBar_Child.transform.localScale = new Vector3 (Mathf.Clamp01 (1 - Ratio), HealthBar_Child.transform.localScale.y, HealthBar_Child.transform.localScale.z);

		if (current_Health <= 0) {
			navMeshAgent.Stop ();
			explosion.gameObject.SetActive (true);
			explosion.Play ();

			Destroy (this.gameObject, 2f);
		}

		// Returns the remaining health so the caller can react when it reaches zero or below.
		return current_Health;
	}


}
