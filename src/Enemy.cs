/*
 * Drives one enemy. Start picks the animator state from enemyType, and Update turns the enemy
 * toward its target while firing and switches it to an aiming pose once the player is globally
 * visible. isDead gates most behaviour and is set by StopFiring, NowLookAtPlayer and Death, not
 * only on death. Health is lowered through DoDemage, and waypoint pauses go through the hoMove
 * component.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {

	public Animator enemyAnimator_Component;

    Ray ray;

    RaycastHit hit;

	AudioSource enemyAudioSource_Component;

	hoMove myHomove;

    public GameObject enemyTargetPoint;

	public enum EnemyType{walking,idle,running,firing};

	public EnemyType enemyType;
	
	public Transform player;

	public float maxHealth;
	public float currentHealth;
	
	public int currentBulletImpact;
	
	public bool isFiringStart;

    public bool isDead;

	/// <summary>
	/// One of the two is chosen at random for each stop at a waypoint.
	/// </summary>
	string[] animationName={
		"simpleIdle",
		"idle",

	};

    public AudioClip death_Sound;

	public GameObject muzzelPoint;

    public GameObject bodyCollider;
    public GameObject headCollider;

    bool firing;

	public GameObject playerDetectionCollider;

	public Transform prisonAgent;

    // Use this for initialization
	void Start () {

        // A missing AudioSource is only logged here; Death later uses it to play the death sound.
        if ((enemyAudioSource_Component = GetComponent<AudioSource>()) == null)
        {
            Debug.Log("there is no AudioSource Component attached to: " + gameObject.name);
        }

        // myHomove is used by the waypoint pause coroutine; Death and NowLookAtPlayer fetch hoMove
        // again.
        if ((myHomove = GetComponent<hoMove>()) == null)
        {
            Debug.Log("there is no homove Component attached to: " + gameObject.name);
        }

        // Health starts from maxHealth, so Set_Health changes the starting value only if called
        // before Start.
        currentHealth = maxHealth;

		if (enemyType == EnemyType.walking) 
		{
			enemyAnimator_Component.SetBool("walk",true);

		}


		if (enemyType == EnemyType.idle) 
		{
			enemyAnimator_Component.SetBool("idle",true);
			
		}

		if (enemyType == EnemyType.running) 
		{
			enemyAnimator_Component.SetBool("run",true);
			
		}

		if (enemyType == EnemyType.firing) 
		{
			enemyAnimator_Component.SetBool("idle",true);
			
		}

	}

    // Update is called once per frame
    void Update()
    {
        // On level 9 a firing enemy faces the prison agent instead of the player.
        if (isFiringStart && GameConstants.LevelNo == 9 && !isDead)
        {
            transform.LookAt(prisonAgent);
        }

        else if (isFiringStart && !isDead)
        {
            transform.LookAt(player);
        }

        if (enemyTargetPoint != null)
        {
            enemyTargetPoint.transform.LookAt(player);
        }

        // Once the player is visible, each living enemy calls NowLookAtPlayer, which sets isDead,
        // so this runs on only one frame per enemy.
        if (GameConstants.isPlayerVisible && !isDead)
        {
            NowLookAtPlayer();
        }
    }

	public void NowFiring()
	{
		// The animator speed of 0.7 slows all of this enemy's animations, not only firing.
		enemyAnimator_Component.SetBool ("fire", true);

		enemyAnimator_Component.speed=0.7f;

		isFiringStart = true;

		// Needs an EnemyFiring component whose timers were created in its Start.
		GetComponent<EnemyFiring>().enemyFireTime.StartTimer();

	}

	public void StopFiring()
	{
        Debug.Log("yes");

		GetComponent<EnemyFiring>().enemyFireTime.Stop();
		GetComponent<EnemyFiring>().FiringTime.Stop();

			isFiringStart=false;

		// Marking the enemy dead also makes EnemyFiring's Update stop both timers and hide the
		// effect.
		isDead = true;

		enemyAnimator_Component.SetBool ("idle", true);

		enemyAnimator_Component.SetBool ("fire", false);

        Debug.Log("current animation name: " + enemyAnimator_Component.GetBool("fire"));
	}
	
	////////////////Look At Player/////////////////////////////////
	public void NowLookAtPlayer()
	{
		
		Debug.Log ("enemy is going to look at player");
		
		// Setting isDead here blocks later waypoint resumes and the visibility check in Update,
		// leaving the enemy aiming at the player.
		isDead = true;
		
		transform.GetComponent<hoMove> ().Stop ();
		transform.GetComponent<hoMove> ().enabled = false;
		
		transform.LookAt (player);
		
		//Stop all animations;
		enemyAnimator_Component.SetBool ("walk", false);

		enemyAnimator_Component.SetBool ("run", false);

		enemyAnimator_Component.SetBool ("fire", false);

		enemyAnimator_Component.SetBool ("check", false);

		enemyAnimator_Component.SetBool ("lookingAround", false);

		enemyAnimator_Component.SetBool ("simpleIdle", false);
		
		enemyAnimator_Component.SetBool ("idle", true);
		enemyAnimator_Component.SetBool ("aim", true);
		
		
	}

	////////////////Death/////////////////////////////////
	public void Death()
	{

		playerDetectionCollider.SetActive (false);

		// Only the body's detection script is removed, while the head collider object is destroyed
		// whole.
		Destroy (bodyCollider.GetComponent<EnemyColliderDetection> ());

		Destroy (headCollider.GetComponent<EnemyColliderDetection>().gameObject);

        if (GameConstants.LevelNo == 9)
        {
            GetComponent<EnemyFiring>().enemyFireTime.Stop();
            GetComponent<EnemyFiring>().FiringTime.Stop();
        }

		isDead = true;

		transform.GetComponent<hoMove> ().Stop ();
		transform.GetComponent<hoMove> ().enabled = false;

		//Stop all animations;
		enemyAnimator_Component.SetBool ("walk", false);
		
		enemyAnimator_Component.SetBool ("run", false);
		
		enemyAnimator_Component.SetBool ("fire", false);
		
		enemyAnimator_Component.SetBool ("check", false);
		
		enemyAnimator_Component.SetBool ("lookingAround", false);
		
		enemyAnimator_Component.SetBool ("simpleIdle", false);
		
		enemyAnimator_Component.SetBool ("idle", true);

		enemyAnimator_Component.SetBool ("dead", true);
		
		if(enemyTargetPoint!=null)
		{
			enemyTargetPoint.SetActive (false);
		}
		
		//Play Death Sound
		
		enemyAudioSource_Component.clip = death_Sound;
		// Linear rolloff makes the death sound fall off evenly to silence at the source's maximum
		// distance.
		enemyAudioSource_Component.rolloffMode=AudioRolloffMode.Linear;
		enemyAudioSource_Component.Play ();

		// Turning off kinematic lets physics move the body while the dead animation plays.
		gameObject.GetComponent<Rigidbody> ().isKinematic=false;
		Debug.Log ("Enemy is Dead: ");

		Destroy (gameObject, 15);

	}
	
	////////////////Demage/////////////////////////////////
	public void DoDemage(float demageAmount)
	{
		
		// Health may go below zero; this method triggers nothing itself.
		currentHealth-=demageAmount;
	}
	
	////////////////Health Setting/////////////////////////////////
	public void Set_Health(float newHealth)
	{
		maxHealth=newHealth;
	}
	////////////////Health Getting/////////////////////////////////
	public float Get_Health()
	{
		return currentHealth;
	}



	public void StayForSomeTime()
	{
		StartCoroutine (EnemyStayDelay ());
	}

	/// <summary>
	/// Pauses waypoint movement, plays a random idle for 5 seconds, then resumes walking; each step
	/// is skipped if the enemy died in the meantime.
	/// </summary>
	IEnumerator EnemyStayDelay()
	{
		
		// The int overload leaves out its maximum, so i is 0 or 1.
		int i=Random.Range(0,animationName.Length);
		
		if (isDead == false) {
			
			myHomove.Pause();

			enemyAnimator_Component.SetBool("walk",false);
			
			enemyAnimator_Component.SetBool(animationName[i],true);
			
		}
		
		yield return new WaitForSeconds(5);
		
		if (isDead == false) {
			
			enemyAnimator_Component.SetBool(animationName[i],false);
			
			enemyAnimator_Component.SetBool("walk",true);
			
			myHomove.Resume();
		}
	}

}
