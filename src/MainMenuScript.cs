/*
 * Runs the main menu: Awake shows a top banner and preloads an interstitial unless the stored
 * remove-ads flag is 1, and seeds "pricemoney" with 500. Start jumps straight to level select when
 * GameConstants.goToHome is false. Escape opens the exit dialogue, after an interstitial when ads
 * are on.
 */
using GameAnalyticsSDK;



using UnityEngine;



public class MainMenuScript : MonoBehaviour {



	public Camera mainMenu_Camera;

	public GameObject LS_UI;

	public GameObject MM_UI;
	public GameObject objectToDisable;

	public GameObject ExitDialogue;
	public GameObject removeads_Button;

	public AudioSource audionSource;

	public GameObject bulletButton;

	/// <summary>
	/// objectToDisable's active state follows this component's enabled state.
	/// </summary>
	void OnEnable(){

		objectToDisable.SetActive (true);

	}
	void OnDisable(){

		objectToDisable.SetActive (false);

	}





	void Awake(){

		// GetInt returns 0 for a missing key, so ads stay on until the flag is exactly 1.
		if(PlayerPrefs.GetInt (MoPubAds._RemoveAdString) != 1){
			MoPubAds.initBanner (MoPubAds._bannerAdUnitId, MoPubBase.AdPosition.TopCenter);
			MoPubAds.showBanner (MoPubAds._bannerAdUnitId);
			MoPubAds.loadAd (MoPubAds._interstitialOnStartId);
		}

		// A stored 0 counts as missing and is reset to 500.
		if (PlayerPrefs.GetInt ("pricemoney", 0) == 0)
			PlayerPrefs.SetInt ("pricemoney", 500);

	}

	void Start () {

		ExitDialogue.SetActive (false);

		if (!GameConstants.goToHome) {



			mainMenu_Camera.enabled = false;

			LS_UI.SetActive (true);

			MM_UI.SetActive (false);

			// Disabling the camera's MainMenuScript also hides objectToDisable through OnDisable.
			mainMenu_Camera.transform.GetComponent<MainMenuScript> ().enabled = false;



		}

		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdString) == 1) 
			removeads_Button.SetActive (false);
		
		GameAnalytics.NewDesignEvent ("Screen: MainMenu");

	}



	void Update () {



		if (Input.GetKeyDown (KeyCode.Escape)) {



			audionSource.Play ();

			if (PlayerPrefs.GetInt (MoPubAds._RemoveAdString) != 1) {
				MoPubAds.showAd (MoPubAds._interstitialOnStartId);



			}
			ExitDialogue.SetActive (true);



		}
		// Checked every frame, so the button hides as soon as "unlimitedbullets" becomes 1.
		if (bulletButton.activeSelf && PlayerPrefs.GetInt ("unlimitedbullets") == 1) {
			bulletButton.SetActive (false);
		}
	}



	public void Next_Button_OnClick () {



		audionSource.Play ();



		mainMenu_Camera.enabled = false;

		LS_UI.SetActive (true);

		MM_UI.SetActive (false);

		mainMenu_Camera.transform.GetComponent<MainMenuScript> ().enabled = false;
		if (PlayerPrefs.GetInt (MoPubAds._RemoveAdString) != 1) {
			MoPubAds.showAd (MoPubAds._interstitialOnStartId);



		}

	}



	public void MoreApps_Button_OnClick () {



		audionSource.Play ();



		Application.OpenURL ("https://play.google.com/store/apps/dev?id=0000000000000000000");



	}



	public void Exit_No_OnClick () {



		audionSource.Play ();



		ExitDialogue.SetActive (false);



	}



	public void Exit_Yes_OnClick () {



		audionSource.Play ();



		Application.Quit ();



	}
}
