/*
 * Shows the splash scene for two seconds, then loads the scene named MainMenu, which has to be in
 * the build's scene list.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		StartCoroutine (DisableSplashScreen ());
	}


	IEnumerator DisableSplashScreen(){
		yield return new WaitForSeconds (2);

		SceneManager.LoadScene("MainMenu");
	}
}
