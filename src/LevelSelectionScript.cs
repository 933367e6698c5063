/*
 * Drives the level-select screen. Level buttons pick a number, which moves a highlighter and swaps
 * the preview image. Select loads the gameplay scene only when that number does not exceed the
 * saved unlock level. Levels count from 1 and index the highlighter positions and preview sprites
 * as the number minus one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour
{
	AsyncOperation asyn;
	public Camera mainMenu_Camera;
	public GameObject LS_UI, MM_UI;
	public GameObject lockedDialog;
	public Image selectedLevel_Image;
	public GameObject lockedLevel_images;
	public Sprite[] allLevel_Images;
	public AudioSource audionSource;
	public GameObject Loading;
	public GameObject[] loadingDots;
	private int currentUnlock_level;
	public GameObject HighLighter;
	public GameObject[] HightLighterPosition;
	private int currentSelectedLevel;
	public GameObject store_UI;
	void Start ()
	{
		lockedDialog.SetActive (false);
		// A fresh install has no saved value, so GetInt returns 0 and level 1 is unlocked by
		// default.
		if (PlayerPrefs.GetInt ("unlocklevel") <= 0) {
			PlayerPrefs.SetInt ("unlocklevel", 1);
		}
		currentUnlock_level = PlayerPrefs.GetInt ("unlocklevel");
		Debug.Log ("unlock Level Number: " + currentUnlock_level);

		// Opens on the level last stored in GameConstants, for example the next level after a win.
		currentSelectedLevel = GameConstants.LevelNo;
		Debug.Log ("current Level Number: " + currentUnlock_level);
		hightlightPosition (currentSelectedLevel);
		ChangeLevelImage (currentSelectedLevel);

        GameAnalyticsSDK.GameAnalytics.NewDesignEvent("Screen: LevelSelection");
    }

	void Update(){
		// Escape is also the Android back key, so the device back button returns to the main menu.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Back_Button_OnClick ();
		}
	}
	public void Select_Button_OnClick ()
	{
		Debug.Log ("Selected Level No: " + GameConstants.LevelNo);
		audionSource.Play ();
		// For example, with unlocklevel 3, levels 1 to 3 load and level 5 opens the locked dialog.
		if (currentSelectedLevel <= currentUnlock_level) {
			GameConstants.LevelNo = currentSelectedLevel;
			StartCoroutine (LoadingAnimation ());
		} else {
			lockedDialog.SetActive (true);
		}
	}

	/// <summary>
	/// Shows five loading dots one second apart, then starts the async load about four seconds in.
	/// </summary>
	IEnumerator LoadingAnimation ()
	{
		Loading.SetActive (true);
		loadingDots [0].SetActive (true);
		yield return new WaitForSeconds (1);
		loadingDots [1].SetActive (true);
		yield return new WaitForSeconds (1);
		loadingDots [2].SetActive (true);
		yield return new WaitForSeconds (1);
		loadingDots [3].SetActive (true);
		yield return new WaitForSeconds (1);
		loadingDots [4].SetActive (true);
		SceneManager.LoadSceneAsync ("GamePlay");
	}

	public void Back_Button_OnClick ()
	{
		audionSource.Play ();
		mainMenu_Camera.enabled = true;
		MM_UI.SetActive (true);
		LS_UI.SetActive (false);
		// Turns the main menu camera's MainMenuScript back on, together with its camera and UI.
		mainMenu_Camera.transform.GetComponent<MainMenuScript> ().enabled = true;
	}

	public void Ok_Button_OnClick ()
	{
		audionSource.Play ();
		lockedDialog.SetActive (false);
	}

	public void LevelNumber_Selected (int pressedButton)
	{
		audionSource.Play ();
		Debug.Log ("Pressed Button Number: " + pressedButton);

		currentSelectedLevel = pressedButton;
		hightlightPosition (pressedButton);
		ChangeLevelImage (pressedButton);
	}

	void hightlightPosition (int levelNumber)
	{
		HighLighter.transform.position = HightLighterPosition [levelNumber - 1].transform.position;
	}

	void ChangeLevelImage (int levelNumber)
	{

		selectedLevel_Image.sprite = allLevel_Images [levelNumber - 1];
		// Child 0 of the preview image is its lock overlay, shown for levels above the unlock
		// level.
		if (levelNumber > currentUnlock_level) {
			selectedLevel_Image.transform.GetChild (0).gameObject.SetActive (true);
		} else {
			selectedLevel_Image.transform.GetChild (0).gameObject.SetActive (false);
		}
	}
	public void StoreButton_OnClick(){
		audionSource.Play ();
		store_UI.SetActive (true);
	}

}
