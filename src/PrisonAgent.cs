using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Prisoner escorted in level 9; the mission fails when its green bar empties.
/// </summary>
public class PrisonAgent : MonoBehaviour
{
	public float totalHealth = 100f;
	public GameObject[] Enemies;
	public Image agentHealthBar;
	public Image greenHealthBar;
	public float currentHealth;
	public bool isDead;
	public AudioSource prisonDeathSound;

	// Use this for initialization
	void Start ()
	{
		// The agent waits paused until StartRunning is called.
		currentHealth = totalHealth;

		//Pause The Movement Of the Agent.
		this.transform.GetComponent<hoMove> ().Pause ();

		//Check whether its level 9 if so show the agent health bar.
		if (GameConstants.LevelNo == 9) {
			agentHealthBar.gameObject.SetActive (true);
		} else
			agentHealthBar.gameObject.SetActive (false);
	}

	public void StartRunning ()
	{
		//Called to start the movement of Agent
		this.transform.GetComponent<hoMove> ().Resume ();
		this.transform.GetComponent<Animator> ().SetBool ("run", true);
	}

	void OnTriggerEnter (Collider other)
	{
		//Check if agent reached the end point of the level.
		if (other.gameObject.tag == "level9") {
			this.transform.GetComponent<hoMove> ().Stop ();
			this.transform.GetComponent<Animator> ().SetBool ("run", false);

			//Mission is success.
			GameObject.Find ("GameOverScript").GetComponent<GameOverScript> ().MissionSuccessful ();

			other.gameObject.SetActive (false);
		}

		//Enemies starst firing as agent reached the kitchen.
		if (other.gameObject.tag == "enemystartfiring") {
			Debug.Log ("got to fire");
			for (int i = 0; i < Enemies.Length; i++) {
				Enemies [i].GetComponent<Enemy> ().NowFiring ();
			}
		}
	}

	/// <summary>
	/// Death is read from the green bar's fill, not currentHealth; isDead keeps this block to a
	/// single run.
	/// </summary>
	void Update(){

		//Check for prison agent is dead.
		if (greenHealthBar.fillAmount <= 0 && !isDead) {
			//prison agent is dead

			Debug.Log ("Agen is dead");
			this.transform.GetComponent<hoMove> ().Stop ();
			this.transform.GetComponent<Animator> ().SetBool ("run", false);
			this.transform.GetComponent<Animator> ().SetBool ("idle", true);
			this.transform.GetComponent<Animator> ().SetBool ("dead", true);

			prisonDeathSound.Play ();

			// Sets the shared game-over flag that other scripts check to stop input and firing.
			GameConstants.isGameOver = true;


			GameConstants.isAgentKilled = true;

			StopEnemyFiring ();

			GameObject.Find ("GameOverScript").GetComponent<GameOverScript> ().MissionFailed (0.5f);

			isDead = true;
		}
	}

	public void Damage ()
	{
		// Each hit takes 10, so with totalHealth 100 the tenth hit empties the bar.
		currentHealth = currentHealth - 10;

		Debug.Log ("current health: " + currentHealth);

		float ratio = currentHealth / totalHealth;

		Debug.Log ("sprite health: " + ratio);

		// fillAmount stays within 0 to 1, so health below zero still shows an empty bar.
		greenHealthBar.fillAmount = ratio;
	}


	//Called to stop all the agent as agent is dead.
	public void StopEnemyFiring ()
	{
		for (int i = 0; i < Enemies.Length; i++) {
			Enemies [i].GetComponent<Enemy> ().StopFiring ();
		}
	}

}
