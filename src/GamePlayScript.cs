/*
 * Runs a gameplay level chosen by the static GameConstants.LevelNo. The level number, minus one,
 * indexes the spawn points, objective sprites, objective text and level objects, so it must lie
 * between 1 and 10. Awake places the player and toggles level-specific scenery. Start then sets up
 * the HUD: level 1 plays an intro camera animation with a delayed skip button, and other levels
 * show their objective image straight away. During play it handles the pause, resume, restart and
 * home buttons, shows later objective texts and tracks health, and health reaching zero calls
 * GameOverScript.MissionFailed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GamePlayScript : MonoBehaviour
{
    /// <summary>
    /// Holds one objective root per level; Start activates only the one for the current level.
    /// </summary>
    public GameObject[] levelObjectivesArray;
    public GameObject[] levelSpawnPoints;
    public GameObject gamePause_Dialog, gameOver_Dialog, gameObjective_Dialog;
    public Image objectiveBackGround;
    public Sprite[] objectiveImages_Sprite;
	/// <summary>
	/// Copy of GameConstants.LevelNo taken in Start; the Show_*_Objective methods index by it.
	/// </summary>
	private int levelNo = 1;
	public string[] shortObjective = new string[]{"Hack Security System","Take Out Sniper","Clearing Yards","Transfer private Data","Disable Secuirty Camera","Steal Files From Office","Clear Prison 1st Floor","Get Your Agent from prison","Secure the Agent","Reach to the Helipad"};
    private string[] firstGameObjective = { "Hide YourSelf From Guards and Kill 3 of Them", "Enter inside the Helicopter to Rescue the city from Drug Mafia", "Go Fly the Helicopter through out the City", "Fly with Helicopter and Stop Bank Robbery", "Fly the Helicopter and find the hijacked Bus", "Fly the Helicopter through the Sea Port Border", "Go Inside the Helicopter and fly toward Subway Station", "Fly with Helicopter", "Go fly the Helicopter to Rescue Your Men", "Fly the Helicopter for your Last Mission" };
    private string[] secondObjective = { "Now follow the Arrow and Reach to the firing point.", "Find the Drug Truck of Gangster through Helicopter.", "Find the Criminals PickUp and Van.", "Go Shootdown all the Bank Robbers", "Find the Bus hijacked by Gangsters", "Go near to the Sea Port Border and secure it from Terrorists", "Fly the Helicopter to Subway Station where criminals are transporting explosives on Train", "Go Find Criminal Cars And Trucks", "Terrorists have killed your Men , find all the Terrorists", "Go to Sea Port where Criminals are transporting Drugs From Boat to Trucks" };
    private string[] thirdObjective = { "Kill 3 Terrorists at the top of the buildings", "Destroy the Drug Truck and Kill 3 Gangsters", "Destory 2 Criminal Vehicles That are Escaping after Crime", "Kill 5 Robbers and dont let them Escape.", "Destory the Bus and other Upcoming Gangster Vehicles", "Destory 4 Terrorist Boats and Dont let them enter inside the City", "Kill 3 Criminal men and 2 Criminal Vehicles", "Destroy 2 Criminal Trucks and 3 Vehicles", "Kill all 5 Terrorists" , "You Have Very Short Time Destroy All Boats and 2 Trucks"};
    private string[] forthObjective = { "Null","Null","Null","Now go and reached into the Garage","Null","Null","Now Drive into the Garage ","Now Find the Garage and save yourself by police","Go into the Garage and Secure your Bike","Null"};
    

    public GameObject TPS_UI;
    public GameObject FPS_UI;
    public GameObject fps_Player;
    public GameObject tps_Player;
    public WeaponSelectionScript weaponSelectionScript;
    public GameObject crossHair_Image;

    public GameObject lockMainObject;
    public GameObject lockMainCanvas, level1Static, level2Static, level4Static, level6Static;
    public Text objective;
    public GameObject[] allWeapon;
	public AudioSource button;

	private int doorOpenCount = 0;
	public PrisonAgent prisonAgent;
    // Use this for initialization
        void Awake()
    {
        // Loads the interstitial at scene start. Later showAd calls in this script and in
        // GameOverScript use the same unit id.
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
        
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdString) != 1)
        {
            MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
        }
        AsignTPSnewPosition();
        // The intro animation plays only on level 1. Every other level disables it and turns on
        // the level-1 static scenery instead.
        if (GameConstants.LevelNo != 1)
        {
            animationHandler.gameObject.SetActive(false);
            level1Static.SetActive(true);
        }
        if (GameConstants.LevelNo ==2)
        {
         level2Static.SetActive(false);
        }
        // Level 4 is the only level where level4Static keeps its scene state. Level 2 turns
        // level2Static off, and level 6 turns level6Static on.
        if (GameConstants.LevelNo != 4)
        {
            level4Static.SetActive(true);
        }
        if (GameConstants.LevelNo == 6)
        {
            level6Static.SetActive(true);
        }
            // Health starts full on each scene load; SetDamage divides by totalHealth to size the
            // bar.
            currentHealth = totalHealth;
        // Applies a bought unlimited-bullets upgrade at scene load; GameOverScript.Update covers a
        // purchase made mid-level.
        if(PlayerPrefs.GetInt("unlimitedbullets",0) == 1){
            Set_UnLimited_Bullets();
        }
    }
    public void Set_UnLimited_Bullets(){

		// Sets the first three weapons to 999 ammo, so allWeapon needs at least three entries,
		// each with a WeaponBehavior.
		allWeapon[0].GetComponent<WeaponBehavior>().ammo = 999;
        Debug.Log("inner");
        allWeapon[1].GetComponent<WeaponBehavior>().ammo = 999;
        allWeapon[2].GetComponent<WeaponBehavior>().ammo = 999;
    }
    void Start()
    {
		
        gamePause_Dialog.SetActive(false);
        gameOver_Dialog.SetActive(false);

        TPS_UI.SetActive(false);
        // On level 1 the skip and pause buttons start hidden, and the skip button appears three
        // seconds in.
        if (GameConstants.LevelNo == 1)
        {
            skipbutton.SetActive(false);
            pauseButton.SetActive(false);
            StartCoroutine(showSkipButton());
        }
        levelNo = GameConstants.LevelNo;
        // Guards against a LevelNo outside 1 to 10, which would index past the ten objective
        // roots.
        if ((levelNo > 0) && (levelNo < 11))
        {
            levelObjectivesArray[levelNo - 1].SetActive(true);
        }

        // Hides the objective image first; Display_Objective or Skip shows it for the current
        // level.
        objectiveBackGround.transform.parent.gameObject.SetActive(false);
        if (GameConstants.LevelNo != 1)
        {
            Display_Objective();
        }
        else {
            StartCoroutine(tutorialAnimationStart());
        }

		fps_Player.SetActive(false);
		FPS_UI.SetActive(false);

		lockMainObject.SetActive (false);
		lockMainCanvas.SetActive (false);

		store_UI.SetActive (false);
        objective.text = shortObjective[GameConstants.LevelNo - 1];

        if(GameConstants.LevelNo == 10){
            healthBarBg.gameObject.SetActive(true);
        }else{

            healthBarBg.gameObject.SetActive(false);
        }

        // Reports a level start to GameAnalytics, keyed by the text "Level:" followed by the
        // number.
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "Level:" + GameConstants.LevelNo);

        
	}



	public void StoreBack_Button_OnClick(){
		button.Play ();
		store_UI.SetActive (false);
	}

	public void StoreButton(){
		button.Play ();
		store_UI.SetActive (true);

	}
	public GameObject skipbutton,pauseButton,hintButotn,store_UI,toturial_UI;
	/// <summary>
	/// WaitForSeconds uses scaled time, so this delay stalls while the game is paused.
	/// </summary>
	IEnumerator showSkipButton(){
		yield return new WaitForSeconds (3);
		skipbutton.SetActive (true);
	}
	/// <summary>
	/// After 1.5 seconds the gameplay camera is turned off and the intro clip's speed is set to 1,
	/// so the animation camera takes over.
	/// </summary>
	IEnumerator tutorialAnimationStart(){
		yield return new WaitForSeconds (1.5f);
		tpsCamera.SetActive (false);
        animationHandler.myAnimation["cameraAnimation"].speed = 1;
	}
	public void SetDamage(){

		// Each hit costs 10. With totalHealth 100 the fill goes 0.9, 0.8 and so on, and the tenth
		// hit brings it to 0 and kills the player. Both values are floats, so the division is not
		// truncated.
		currentHealth = currentHealth - 10;
		float spriteHealth = currentHealth / totalHealth;
        Debug.Log("sprite health: "+spriteHealth);
		greenHealthBar.fillAmount = spriteHealth;
		if (greenHealthBar.fillAmount <= 0) {
			PlayerDeath ();
		}
	}
    /// <summary>
    /// Change Animation of player when died
    /// </summary>
    public void PlayerDeath()
    {
        Debug.Log("player is dead");
		// Swaps the first-person view for the third-person model so the Dead animation is visible.
		fps_Player.SetActive (false);
		tps_Player.SetActive (true);
        tps_Player.GetComponent<Animator>().SetBool("Dead", true);
		playerDeathSound.Play ();
		tps_Player.GetComponent<TPS>().StopEnemyFiring ();
        // These flags steer GameOverScript: isPlayerKilled selects the killed title in its delayed
        // dialog.
        GameConstants.isGameOver = true;
        GameConstants.isPlayerKilled = true;
        // Finds the handler by object name, so the scene needs an object called GameOverScript.
        // The 1-second delay lets the death animation play.
        GameObject.Find("GameOverScript").GetComponent<GameOverScript>().MissionFailed(1);
    }
    private void AsignTPSnewPosition()
    {
        tps_Player.transform.position = levelSpawnPoints[GameConstants.LevelNo - 1].transform.position;
        tps_Player.transform.eulerAngles = levelSpawnPoints[GameConstants.LevelNo - 1].transform.eulerAngles;
    }

    /// <summary>
    /// This button pauses the game and display a pause dialog.
    /// </summary>
    public void Pause_Button_OnClick()
    {
		button.Play ();
		crossHair_Image.GetComponent<Image> ().enabled = false;
        GameConstants.isGamePause = true;
        gamePause_Dialog.SetActive(true);
        crossHair_Image.SetActive(false);
        // changeFTPS false means third-person view, so only the HUD of the active view is hidden
        // here and later restored.
        if (weaponSelectionScript.changeFTPS == false)
        {
            TPS_UI.SetActive(false);
        }
        else
        {
            FPS_UI.SetActive(false);
        }
        // A time scale of 0 freezes physics, animation and scaled-time coroutines until Resume
        // sets it back to 1.
        Time.timeScale = 0f;
    }

    public void Resume_Button_OnClick()
    {
		button.Play ();
		crossHair_Image.GetComponent<Image> ().enabled = true;
        GameConstants.isGamePause = false;
        gamePause_Dialog.SetActive(false);
        if (weaponSelectionScript.changeFTPS == false)
        {
            TPS_UI.SetActive(true);
        }
        else
        {
            FPS_UI.SetActive(true);
        }
        crossHair_Image.SetActive(true);
        Time.timeScale = 1f;
    }

    public void Restart_Button_OnClick()
    {
        button.Play();
        GameConstants.isEnemyAlerted = false;
        GameConstants.visiable = false;
        GameConstants.isAgentKilled = false;
        GameConstants.isPlayerVisible = false;
        GameConstants.isPlayerKilled = false;
        GameConstants.isGameOver = false;
        GameConstants.isGamePause = false;
        Debug.Log("Restart The Level");
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdString) != 1) {

			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		}	
        // Time.timeScale is global and survives scene loads, so it is reset to 1 here in case the
        // level was paused; otherwise the reloaded level would start frozen. Home_Button_OnClick
        // resets it for the same reason.
        Time.timeScale = 1;
        SceneManager.LoadScene("GamePlay");
    }
    public GameObject tpsCamera;
    public AnimationHandler animationHandler;
    public void Skip(){
        button.Play();
        // Ends the level-1 intro early. It restores the gameplay camera, drops the animation and
        // shows the objective image, as Display_Objective does for other levels.
        tpsCamera.SetActive(true);
        animationHandler.gameObject.SetActive(false);
        objectiveBackGround.transform.parent.gameObject.SetActive(true);
        objectiveBackGround.sprite = objectiveImages_Sprite[GameConstants.LevelNo- 1];
        toturial_UI.SetActive(false);
    }

    public void Home_Button_OnClick()
    {
		button.Play ();
        GameConstants.isEnemyAlerted = false;
        GameConstants.visiable = false;
        GameConstants.isAgentKilled = false;
        GameConstants.isPlayerVisible = false;
        GameConstants.isPlayerKilled = false;
        GameConstants.isGameOver = false;
        GameConstants.isGamePause = false;
        Time.timeScale = 1;
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdString) != 1) {

			MoPubAds.showAd (MoPubAds._interstitialOnSelectionId);
		}
        GameConstants.goToHome = true;
        SceneManager.LoadScene("MainMenu");
    }

    public void Ok_Button_OnClick()
    {
		button.Play ();
        // Closing the objective dialog hands control to the player: the HUD, weapon, pause and
        // hint buttons appear.
        gameObjective_Dialog.SetActive(false);
        TPS_UI.SetActive(true);
        weaponSelectionScript.weaponSelection_Button.SetActive(true);
        pauseButton.SetActive(true);
        hintButotn.SetActive(true);
        // On level 9 the prison agent starts moving only once the player has closed the objective
        // dialog.
        if (GameConstants.LevelNo == 9) {
           prisonAgent.StartRunning();
        }
    }



    /// <summary>
    /// This void displays the objectives dialog at the start of each level.
    /// </summary>
    public void Display_Objective()
    {
        tpsCamera.SetActive(true);
        objectiveBackGround.transform.parent.gameObject.SetActive(true);
        objectiveBackGround.sprite = objectiveImages_Sprite[GameConstants.LevelNo- 1];
        toturial_UI.SetActive(false);
    }




    /// <summary>
    /// Shows a later objective's text on the objective dialog, which slides away 4 seconds later.
    /// </summary>
    public void ShowGamePlay_Objective(string objectiveText)
    {
        objective.text = objectiveText;
        gameObjective_Dialog.SetActive(true);
        StartCoroutine(HideObjective_Dialog());
    }
    public void Show_2nd_Objective()
    {
        // Entries are indexed by levelNo minus one, so each of these arrays needs ten entries for
        // levels 1 to 10.
        ShowGamePlay_Objective(secondObjective[levelNo - 1]);
    }
    public void Show_3rd_Objective()
    {
        ShowGamePlay_Objective(thirdObjective[levelNo - 1]);
    }
    public void Show_4td_Objective()
    {
        ShowGamePlay_Objective(forthObjective[levelNo - 1]);
    }

    IEnumerator HideObjective_Dialog()
    {
        yield return new WaitForSeconds(4);
        // Does not deactivate the dialog. After 4 seconds iTween moves it sideways in 0.1 seconds
        // instead.
        iTween.MoveTo(gameObjective_Dialog, iTween.Hash("x", gameObjective_Dialog.transform.position.x + 700f, "islocal", true, "time", .1f, "easetype", iTween.EaseType.linear));
    }
   public float totalHealth=100;
    public float currentHealth;
    public Image healthBarBg,greenHealthBar;

    public AudioSource playerDeathSound;
}
