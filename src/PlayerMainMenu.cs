/*
 * Alternates the menu character between two idle animations every five seconds while the object is
 * enabled.
 */
using UnityEngine;
using System.Collections;

public class PlayerMainMenu : MonoBehaviour
{
	void OnEnable ()
	{
		StartCoroutine (DifferentAnimationPlay ());
	}

	IEnumerator DifferentAnimationPlay ()
	{
		yield return new WaitForSeconds (5f);

		this.transform.GetComponent<Animator> ().SetBool ("idle", false);
		this.transform.GetComponent<Animator> ().SetBool ("simpleidle", true);
		yield return new WaitForSeconds (5f);


		this.transform.GetComponent<Animator> ().SetBool ("idle", true);
		this.transform.GetComponent<Animator> ().SetBool ("simpleidle", false);
		yield return new WaitForSeconds (5f);

		// Starting a fresh copy of itself repeats the 15-second cycle: 5 s as is, 5 s in
		// simpleidle, 5 s back in idle.
		StartCoroutine (DifferentAnimationPlay ());

	}
}
