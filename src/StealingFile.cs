/*
 * After StartFilesStealing is called, fills a stealing progress bar. When the bar is full, it
 * reports the file stolen to myTps and resets for another run.
 */
using UnityEngine;
using UnityEngine.UI;

public class StealingFile : MonoBehaviour
{
	public TPS myTps;

	private bool startStealing;
	private float progress;
	public Image fileStealingBar_Image;

	void Update(){
		if (startStealing) {
			// About 6.7 s from empty to full; fillAmount clamps at 1, so the check below becomes
			// true.
			progress += Time.deltaTime * 0.15f;

			fileStealingBar_Image.fillAmount = progress;



			if (fileStealingBar_Image.fillAmount == 1) {
				//Stealing Is Completed

				myTps.fileStolen_Completly();

				fileStealingBar_Image.fillAmount = 0;
				progress = 0;

				startStealing = false;
			}
		}
	}

	public void StartFilesStealing(){
		startStealing = true;
	}
}
