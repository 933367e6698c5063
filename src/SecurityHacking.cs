/*
 * After StartSecuritHacking is called, fills a progress bar over time. When the bar is full, it
 * tells myTps the security is hacked and resets so it can run again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SecurityHacking : MonoBehaviour
{
	public TPS myTps;
	public Image securityHackBar_Image;
	private bool startHacking;
	private float progress;

	void Update(){
		if (startHacking) {
			// At 0.15 per second the bar fills in about 6.7 s; fillAmount is clamped to 1, which
			// lets the equality check below be reached.
			progress += Time.deltaTime * 0.15f;

			securityHackBar_Image.fillAmount = progress;

			if (securityHackBar_Image.fillAmount == 1) {
				//Hacking Is Completed

				myTps.SecurityIsHacked_Completly();

				securityHackBar_Image.fillAmount = 0;
				progress = 0;

				startHacking = false;
			}
		}
	}

	public void StartSecuritHacking(){
		startHacking = true;
	}
}
