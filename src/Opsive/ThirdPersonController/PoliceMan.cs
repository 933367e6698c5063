/*
 * Drives one police officer. Each frame a walking officer checks its distance to the player.
 * Inside areaRange it pauses its hoMove component, switches the animator to firing, faces the
 * player and may shoot. Outside that range it resumes walking. Start copies maxHealth into
 * currentHealth and sets the starting animator flag from policeType. DoDemage lowers health and
 * rescales the health bar. Enemy_Killed plays the death animation and sound, sets isDead to halt
 * the per-frame behaviour, and destroys the object after five seconds.
 */
using UnityEngine;

namespace Opsive.ThirdPersonController
{
	public class PoliceMan : MonoBehaviour
	{
		/// <summary>
		/// Chosen per instance: walking officers patrol and fire by range in Update, while idle
		/// ones only get the isIdle animator flag in Start.
		/// </summary>
		public enum PoliceType
		{
			walking,
			idle}
		;

		private Animator policeAnimator_Component;
		private Ray ray;
		private RaycastHit hit;
		private AudioSource policeAudioSource_Component;

		public PoliceType policeType;
		public Transform player;
		public GameObject projectileBullet;
		public GameObject firePoint;
		/// <summary>
		/// Distance in world units, compared each frame with the distance to player; below it the
		/// officer stops and fires.
		/// </summary>
		public float areaRange = 30f;

		public GameObject policeHealthBackground;
		public GameObject policeHealthSprite;
		public float currentFireRate;
		public float maxHealth;
		public float currentHealth;
		/// <summary>
		/// Speed given to each bullet's Rigidbody along firePoint's local forward axis.
		/// </summary>
		public float currentBulletSpeed = 30f;
		public float currentBulletImpact;
		/// <summary>
		/// Set while the player is in range; Update uses it to keep the whole body turned toward
		/// the player.
		/// </summary>
		public bool isFiringStart;
		public bool isDead;

		public AudioClip fire_Sound;
		public AudioClip death_Sound;

		public GameObject muzzel_Particle;
		public GameObject muzzelPoint;

		// Use this for initialization
		void Start ()
		{
			if ((policeAnimator_Component = GetComponent<Animator> ()) == null) {
				Debug.Log ("there is no Animator Component attached to: " + gameObject.name);
			}

			if ((policeAudioSource_Component = GetComponent<AudioSource> ()) == null) {
				Debug.Log ("there is no AudioSource Component attached to: " + gameObject.name);
			}

			currentHealth = maxHealth;	//To set the current health.

			if (policeType == PoliceType.walking) {	//To Start Police Walking if its walking type of police man.
				policeAnimator_Component.SetBool ("isWalking", true);
			}

			if (policeType == PoliceType.idle) {	//Start Police Idle if its idle type of police man.
				policeAnimator_Component.SetBool ("isIdle", true);
			}
		}
	
		// Update is called once per frame
		void Update ()
		{
			// The bar background is turned each frame so it points at the player.
			if (policeHealthSprite != null && !isDead) {
				policeHealthBackground.transform.LookAt (player);
			}

			if (isFiringStart && !isDead) {
				transform.LookAt (player);
			}

			if (policeType == PoliceType.walking && !isDead) {
				// Rechecked every frame, so the officer flips between walking and firing each time
				// the player crosses areaRange.
				if (Vector3.Distance (transform.position, player.position) < areaRange) {

					policeAnimator_Component.SetBool ("isWalking", false);
					policeAnimator_Component.SetBool ("isFiring", true);

					// Pausing the hoMove component keeps the officer standing still while it
					// fires.
					GetComponent<hoMove> ().Pause ();

					isFiringStart = true;

					// Called on every in-range frame; the random roll inside decides whether a
					// shot actually happens.
					StartFiring ();

				} else {
					isFiringStart = false;
					policeAnimator_Component.SetBool ("isFiring", false);
					policeAnimator_Component.SetBool ("isWalking", true);

					GetComponent<hoMove> ().Resume ();
				}
			}

			if (policeType == PoliceType.idle && !isDead) {

			}


		}

		public void Enemy_Killed ()
		{
			Debug.Log ("Enemy is killed by Player ");

			if (policeAnimator_Component != null) {
				policeAnimator_Component.SetBool ("isDead", true);

				if (transform.GetComponent<hoMove> () != null) {
					transform.GetComponent<hoMove> ().Pause ();
				}

				policeAudioSource_Component.clip = death_Sound;
				policeAudioSource_Component.rolloffMode = AudioRolloffMode.Linear;
				policeAudioSource_Component.Play ();

				isDead = true;
				// Because isDead is set first, Update and StartFiring stop acting during the
				// five-second delay while the death animation and sound play.
				Destroy (gameObject, 5f);
			}
		}

		//Firing functions.
		void StartFiring ()
		{
			if (!GameConstants.isGameOver && !isDead) {
				// Random.Range with ints excludes 30, so the roll is 0 to 29 and only 25 to 29
				// fire: 5 chances in 30, about one frame in six.
				var ranodmNumberForFiring = Random.Range (0, 30);

				if (ranodmNumberForFiring > 24) {
					firePoint.transform.LookAt (player);

					GameObject bullet = Instantiate (projectileBullet, firePoint.transform.position, firePoint.transform.rotation);

					GameObject muzzelEffect = Instantiate (muzzel_Particle, muzzelPoint.transform.position, muzzelPoint.transform.rotation);
			
					muzzelEffect.transform.GetComponent<ParticleSystem> ().Play ();

					// firePoint was just aimed at the player, so with speed 30 the bullet travels
					// 30 units per second toward where the player stood.
					bullet.GetComponent<Rigidbody> ().velocity = firePoint.transform.TransformDirection (0, 0, currentBulletSpeed);

					policeAudioSource_Component.clip = fire_Sound;
					policeAudioSource_Component.Play ();
				}
			}
		}

		public void DoDemage (float demageAmount)
		{
			// Health may go below zero; the clamp below then keeps the bar's x scale at 0.
			currentHealth -= demageAmount;

			// Ratio is the fraction of health already lost, e.g. 25 of 100 left gives 0.75; the bar's
			// x scale is what is left, clamped to 0 to 1.
			float Ratio = 1 - (currentHealth / maxHealth);

			policeHealthSprite.transform.localScale = new Vector3 (Mathf.Clamp01 (1 - Ratio), policeHealthSprite.transform.localScale.y, policeHealthSprite.transform.localScale.z);
		}

		/// <summary>
		/// Changes only maxHealth. currentHealth takes this value in Start, so a call after Start
		/// changes the bar's divisor but not the current health.
		/// </summary>
		public void Set_Health (float newHealth)
		{
			maxHealth = newHealth;
		}

		public float Get_Health ()
		{
			return currentHealth;
		}

	}
}
