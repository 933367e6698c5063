/*
 * Ends a level. MissionSuccessful and MissionFailed hide the gameplay HUD, switch the music and
 * show the result dialog, and the button handlers clear the shared GameConstants flags before
 * loading another scene. A win adds 240 coins, advances GameConstants.LevelNo and the saved unlock
 * level, and counts toward a rate-us prompt. A loss opens its dialog after a delay, and the dialog
 * title depends on which GameConstants flag caused the loss. Purchases are read from PlayerPrefs:
 * the remove-ads flag skips ad calls and hides its button, and the unlimited-bullets flag is
 * polled every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameOverScript : MonoBehaviour
{

    /***** These voids define whehter the user has won or lost the game and display the win or lose dialog accordingly*/

    public GamePlayScript gamePlayScript;
    public GameObject gameOver_Dialog, next_Button, restart_Button, home_Button, TPS_UI, FPS_UI, GamePlay_UI;

    public Image dialog_Title;
    public Sprite timesUp_Sprite,missionComplete_Sprite,gameOverTitle_Sprite,playerKilled_Sprite,playerVisible_Sprite,enemyAlerted_Sprite,agentKilled_Sprite;
    public AudioClip missionComplete_AudioClip, missionFailed_AudioClip;
    public AudioSource GameOver_AudioSource, gamePlaye_AudioSource, alarm_AudioSource;

    public GameObject removeAds_Button;
	public GameObject rateUs_Dialogue;
	public AudioSource button;

	public Text priceText;
    // Use this for initialization
    	
    void Start()
    {
		rateUs_Dialogue.SetActive (false);
        // A saved value of 1 means ads were bought off, so the remove-ads offer is hidden for this
        // scene.
        if (PlayerPrefs.GetInt(MoPubAds._RemoveAdString) == 1)
        {

            removeAds_Button.SetActive(false);
        }
    }

	public GameObject lockDoorUI,LookDoorScripts,lookDoorSounds,tps_Camera,bulletButton;
	void Update(){

		// Polls each frame for the unlimited-bullets purchase. Hiding the button makes the
		// activeSelf check fail from then on, so ammo is set only once per scene.
		if(bulletButton.activeSelf && PlayerPrefs.GetInt ("unlimitedbullets") == 1)
		{
			bulletButton.SetActive(false);
			gamePlayScript.Set_UnLimited_Bullets ();
		}

	}

    IEnumerator GameoverDialog_Enable(float time)
    {
        yield return new WaitForSeconds(time);
        // The title is chosen by priority: killed, then seen, then enemy alerted, then agent
        // killed, else the generic title. Only isPlayerKilled is cleared here; the button handlers
        // reset the other flags.
        if (GameConstants.isPlayerKilled)
        {
            dialog_Title.sprite = playerKilled_Sprite;
            GameConstants.isPlayerKilled = false;
        }
        else if (GameConstants.isPlayerVisible)
        {
            dialog_Title.sprite = playerVisible_Sprite;
        }
        else if (GameConstants.isEnemyAlerted)
        {
            dialog_Title.sprite = enemyAlerted_Sprite;
        }
        else if (GameConstants.isAgentKilled)
        {
            dialog_Title.sprite = agentKilled_Sprite;
        }
        else
        {
            dialog_Title.sprite = gameOverTitle_Sprite;
        }
        gameOver_Dialog.SetActive(true);

    }

    public void HomeButton_OnClick()
    {
		button.Play ();
        GameConstants.goToHome = true;
        GameConstants.visiable = false;
        GameConstants.isPlayerVisible = false;
        GameConstants.isEnemyAlerted = false;
        GameConstants.isAgentKilled = false;
        GameConstants.isPlayerKilled = false;
        GameConstants.isEnemyAlerted = false;
        GameConstants.isGameOver = false;
        GameConstants.isLevelComplete = false;
        SceneManager.LoadScene("MainMenu");
    }
    public void RestartButton_OnClick()
    {
		button.Play ();
        GameConstants.visiable = false;
        GameConstants.isEnemyAlerted = false;
        GameConstants.isAgentKilled = false;
        GameConstants.isPlayerVisible = false;
        GameConstants.isEnemyAlerted = false;
        GameConstants.isPlayerKilled = false;
        GameConstants.isGameOver = false;
        // MissionSuccessful has already advanced LevelNo, so after a win it is stepped back to
        // replay the same level. For example, finishing level 3 sets LevelNo to 4, and Restart
        // returns it to 3.
        if (GameConstants.isLevelComplete)
        {
            GameConstants.LevelNo--;
            Debug.Log("Level is going to restart again is: "+ GameConstants.LevelNo);
            GameConstants.isLevelComplete = false;
        }
        SceneManager.LoadScene("GamePlay");
    }

    public void NextButton_OnClick()
    {
		button.Play ();
        GameConstants.isPlayerVisible = false;
        GameConstants.isEnemyAlerted = false;
        GameConstants.isPlayerKilled = false;
        GameConstants.isGameOver = false;
        GameConstants.isLevelComplete = false;
        GameConstants.goToHome = false;
        SceneManager.LoadScene("MainMenu");
    }

    #region Call Function 

    public IEnumerator Calling_MissionSuccessful()
    {
        yield return new WaitForSeconds(1f);
        MissionSuccessful();
    }

    #endregion Call Function 

    public void MissionSuccessful()
    {
        Debug.Log("Mission Completed");
        // Adds 240 to the saved coin total, matching the amount shown on the dialog.
        PlayerPrefs.SetInt("pricemoney",PlayerPrefs.GetInt("pricemoney")+240);
        priceText.text = "240";
        GameConstants.LevelNo++;
        GameConstants.isLevelComplete = true;
        // Only ever raises the saved unlock level, so replaying an earlier level never locks later
        // ones.
        if (PlayerPrefs.GetInt("unlocklevel") < GameConstants.LevelNo)
        {
            PlayerPrefs.SetInt("unlocklevel", GameConstants.LevelNo);
        }
        // Counts wins. On the third win while not yet rated, the prompt shows and the count goes
        // back to 0, so the prompt returns every third win until Review is pressed.
        PlayerPrefs.SetInt ("rateus", PlayerPrefs.GetInt ("rateus", 0) + 1);
		if (PlayerPrefs.GetInt ("rateus") == 3 && PlayerPrefs.GetInt ("israted", 0) == 0) {
			rateUs_Dialogue.SetActive (true);
			PlayerPrefs.SetInt ("rateus", 0);
		}

		gamePlaye_AudioSource.mute = true;
        GameOver_AudioSource.clip = missionComplete_AudioClip;
        GameOver_AudioSource.loop = true;
        GameOver_AudioSource.Play();
        next_Button.SetActive(true);
        gameOver_Dialog.SetActive(true);
        TPS_UI.SetActive(false);
        FPS_UI.SetActive(false);
        GamePlay_UI.SetActive(false);
        dialog_Title.sprite = missionComplete_Sprite;
        // LevelNo was already incremented, so finishing level 10 gives 11 and there is no next
        // level to offer.
        if (GameConstants.LevelNo >= 11)
        {
            next_Button.SetActive(false);
        }
       if(PlayerPrefs.GetInt( MoPubAds._RemoveAdString) !=1){
		   
        MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
       }
	   
    }

    public void MissionFailed(float time)
    {
        priceText.text = "0";
        // The alarm plays only for detection losses, not for deaths or other failures.
        if ((GameConstants.isPlayerVisible)|| GameConstants.isEnemyAlerted)
        {
            Debug.Log("yes alrm");
            alarm_AudioSource.Play();
        }
        gamePlaye_AudioSource.mute = true;
        TPS_UI.SetActive(false);
        FPS_UI.SetActive(false);
        GamePlay_UI.SetActive(false);
		lockDoorUI.SetActive (false);
		LookDoorScripts.SetActive (false);
		lookDoorSounds.SetActive (false);
		tps_Camera.SetActive (true);
        next_Button.SetActive(false);
        GameOver_AudioSource.clip = missionFailed_AudioClip;
        GameOver_AudioSource.Play();        
		
		if(PlayerPrefs.GetInt( MoPubAds._RemoveAdString) !=1){
		MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
        MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
		}
        // The dialog appears after time seconds of scaled time. PlayerDeath passes 1, so the death
        // animation plays first.
        StartCoroutine(GameoverDialog_Enable(time));
		
    }

	public void Review_Button_OnClick(){

		button.Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.agentescape");
		// Setting israted stops the third-win prompt for good. Cancel leaves it unset, so the
		// prompt can come back.
		PlayerPrefs.SetInt("israted", 1);
		rateUs_Dialogue.SetActive (false);
	}

	public void Cancel_Button_OnClick(){
		button.Play ();
		rateUs_Dialogue.SetActive (false);
	}
}
