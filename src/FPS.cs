/*
 * Handles the first person player's loadout, crosshair, health and switch to third person. Awake
 * maps the chosen weapon name to a slot and loads that slot's damage from PlayerPrefs. Update
 * tints the crosshair red over enemy colliders and hides it while zoomed. Damage removes one
 * health per hit and fails the mission at zero, and SetKills ends the level once the kill and car
 * counts match the level's targets.
 */
using UnityEngine;

public class FPS : MonoBehaviour {

	public FPSPlayer fpsPlayer;

	public GamePlayScript gamePlayScript;

	public GameOverScript gameOverScript;

	public UnityEngine.UI.Text currentBulletsLeft;
	
	public Camera fpsCamera;
	public Camera tpsCamera;

	public UnityEngine.UI.Image crossheir;

	public Sprite whiteCrossheir;
	public Sprite redCrossheir;

	public GameObject fps_UI;
	public GameObject tps_UI;

	public AudioSource playerAudioSource_Component;
	
	public AudioClip playerDeathSound;

	////////////Player Demage///////////
	public float maxHealth;
	public float currentHealth;
	public UnityEngine.UI.Image bloodDemage_Sprite;
	float fadeValue;
	public float fadeTime=2f;
	Color crossfadeColor;
	//////////////////////////////////
	
	public PlayerWeapons playerWeapon;

	public WeaponSelectionScript weaponSelectionScript;
	
	public GameObject fps_Player_camera;
	
	public GameObject fps_Player;
	public GameObject tps_Player;

	int currentKills;

	int currentCarsDestroy;

	int currentBoatDestory;

	public string[] weaponNameForTPS={
		"m1911",
		"mp5",
		"m200",
	};

	Ray ray;

	RaycastHit hit;

	void Awake()
	{
		// Names outside these four leave firstWeapon as set on PlayerWeapons.
		switch (GameConstants.weaponName) {
			
		case "!Unarmed":
			playerWeapon.firstWeapon=0;
			break;
			
		case "M1911":
			playerWeapon.firstWeapon=1;
			break;
			
		case "MP5":
			playerWeapon.firstWeapon=2;
			break;
			
		case "M200":
			playerWeapon.firstWeapon=3;
			break;
			
		}

		SetWeaponSpecification ();

		
	}

	// Use this for initialization
	void Start () {
	
		currentHealth = maxHealth;
		
	}


	void Update()
	{

		// Casts through the crosshair's screen position with no range limit; any collider with
		// EnemyColliderDetection turns it red.
		ray = fpsCamera.ScreenPointToRay (crossheir.transform.position);

		if (Physics.Raycast (ray, out hit, Mathf.Infinity)) {

			if (hit.collider.gameObject.GetComponent<EnemyColliderDetection>()!=null
			    ) {
				crossheir.sprite=redCrossheir;
			} else {
				crossheir.sprite=whiteCrossheir;
			}
				}else{
						crossheir.sprite=whiteCrossheir;
				}

				if (fpsPlayer.zoomed) {
						crossheir.gameObject.SetActive(false);
				}
				else
				{
					crossheir.gameObject.SetActive(true);
				}

			}

	public void SetWeaponSpecification()
	{


		// Stored damage keys are "damage" plus the slot number, so slot 2 reads damage2; a missing
		// key gives 0.
		playerWeapon.weaponOrder [playerWeapon.firstWeapon].GetComponent<WeaponBehavior> ().damage = 
			PlayerPrefs.GetInt ("damage" + playerWeapon.firstWeapon);




	}
	
	public void SetKills()
	{
		currentKills ++;

		// LevelNo starts at 1, so level 3 reads index 2 of both target tables. The check is exact,
		// so it passes only on the kill that reaches the target.
		if (currentKills==LevelConstans.totalKills[GameConstants.LevelNo-1] 
		    && currentCarsDestroy==LevelConstans.totalCarToDestroy[GameConstants.LevelNo-1]) {

			StartCoroutine(gameOverScript.Calling_MissionSuccessful());
		}
	}

	////////////////Demage/////////////////////////////////
	public void Damage()
	{

		// Each hit removes exactly 1 whatever its source; with maxHealth 5, the fifth hit ends the
		// game.
		currentHealth -= 1;

		bloodDemage_Sprite.gameObject.SetActive (true);

		fadeValue=1;
		crossfadeColor = new Color (1.0f, 1.0f, 1.0f, fadeValue);
		// Flashes the blood image to full opacity over 0.1 seconds, ignoring time scale.
		bloodDemage_Sprite.CrossFadeColor (crossfadeColor, 0.1f, true, true);

		if (currentHealth <= 0) {
			GameOver ();
		}
	}

	////////////////Game Over/////////////////////////////////
	void GameOver()
	{
		Debug.Log ("Game is Over");

		GameConstants.isGameOver = true;
		GameConstants.isPlayerKilled = true;
		
		gameOverScript.MissionFailed (0.1f);
	}

	////////////////Complete/////////////////////////////////
	void MissionComplete()
	{
		
		gameOverScript.MissionSuccessful ();

	}


	////////////////Switch to TPS/////////////////////////////////
	public void SwitchToTPS()
	{
		//Making tps player to be same as fps_camera transform.
		tps_Player.transform.eulerAngles=new Vector3(fps_Player_camera.transform.eulerAngles.x,
		                                             fps_Player_camera.transform.eulerAngles.y,
		                                             fps_Player_camera.transform.eulerAngles.z);
		
		//setting the eulerAngle x to zero so that player is stand vertically
		tps_Player.transform.eulerAngles=new Vector3(0,
		                                             tps_Player.transform.eulerAngles.y,0);
		
		// The TPS body takes only the camera's yaw, set just before, so it stands upright.
		fps_Player.SetActive (false);
		tps_Player.SetActive (true);

		////////////////////////FPS UI & TPS UI Change Over////////////////
		
		fps_UI.SetActive (false);
		tps_UI.SetActive (true);
		
		// Copies the FPS camera's post-processing on or off state to the TPS camera.
		if (fpsCamera.gameObject.GetComponent<PostprocessStarter>().enabled) {
			tpsCamera.GetComponent<PostprocessStarter>().enabled=true;
		}
		else
		{
			tpsCamera.GetComponent<PostprocessStarter>().enabled=false;
		}
		
		/////////////////FPS & TPS Weapon changeOver////////
		
		weaponSelectionScript.changeFTPS = false;

		// weaponIndex must be 0 to 2, picking m1911, mp5 or m200 in that order.
		weaponSelectionScript.SelectWeapon (weaponNameForTPS [GameConstants.weaponIndex]);
		
	}
}
