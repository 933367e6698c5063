/*
 * Back button for the store: plays the click sound and hides the store UI.
 */
using UnityEngine;

public class StoreSceneScript : MonoBehaviour
{
	public GameObject Store_UI;
	public AudioSource buttonClick_Sound;

	public void BackToLevelSelection(){
		buttonClick_Sound.Play ();
		Store_UI.SetActive (false);
	}
}
