using UnityEngine;

/// <summary>
/// Toggles the hint screen, hiding the gameplay UI that matches the current view while it is open
/// and restoring it on close.
/// </summary>
public class ButtonsHintScript : MonoBehaviour {

	public GameObject buttonsHint_UI;
	public GameObject weaponSelectionButton;
	public GameObject TPS_UI;
	public GameObject FPS_UI;
	public GameObject hintButton;
	public GameObject pauseButton;

	public AudioSource buttonClick_Sound;

	/// <summary>
	/// False means the third-person UI is swapped, true the first-person UI.
	/// </summary>
	public bool changeFTPS;
	
	// Use this for initialization
	void Start () {

		// Both start hidden, so the hint button stays off until something else enables it.
		buttonsHint_UI.SetActive (false);
		hintButton.SetActive (false);
	}

	//Back Button on Hints Screen
	public void Back_Button_OnClick()
	{

		// Eveytime button clicked the tap sound off button will play
		buttonClick_Sound.Play ();

		// The pause button is restored on either branch, undoing the hide in hint_Button_OnClick.
		pauseButton.SetActive (true);

		if(changeFTPS==false)
		{
			//Hint Screen Hide
			buttonsHint_UI.SetActive (false);

			//TPS User Interface Enabled
			TPS_UI.SetActive (true);

			//Hint Button reactivated
			hintButton.SetActive (true);

			//weaponSelectionButton activated
			weaponSelectionButton.SetActive (true);
		}
		else{

			//Hint Screen Hide
			buttonsHint_UI.SetActive (false);

			//Hint Button reactivated
			hintButton.SetActive (true);

			//weaponSelectionButton activated
			weaponSelectionButton.SetActive (true);
		
			//FPS User Interface Enabled
			FPS_UI.SetActive (true);
		}
	}

	//Hint Button On Game Play Screen
	public void hint_Button_OnClick()
	{
		
		// Eveytime button clicked the tap sound off button will play
		buttonClick_Sound.Play ();

		//Hint Screen Enabled
		buttonsHint_UI.SetActive (true);

		//Hint Button deactivated
		hintButton.SetActive (false);

		// Pause and weapon selection are hidden so they cannot be used while the hint screen
		// covers the game.
		pauseButton.SetActive (false);

		weaponSelectionButton.SetActive (false);

		// Only the UI for the active view is hidden; Back_Button_OnClick relies on the same flag
		// to restore the matching one.
		if(changeFTPS==false)
		{
			//TPS User Interface Disabled
			TPS_UI.SetActive (false);
		}
		else
		{
			//FPS User Interface Disabled
			FPS_UI.SetActive (false);
		}
	}
}
