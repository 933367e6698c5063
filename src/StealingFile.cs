using UnityEngine;
using UnityEngine.UI;

public class StealingFile : MonoBehaviour
{
	public TPS myTps;

	private bool startStealing;
	private float speed;
	public Image fileStealingBar_Image;

	void Update(){
		if (startStealing) {
			// At 0.15 per second the bar fills in about 6.7 seconds; fillAmount stops at 1, so the
			// equality check is reached.
			speed += Time.deltaTime * 0.15f;

			fileStealingBar_Image.fillAmount = speed;



			if (fileStealingBar_Image.fillAmount == 1) {
				//Stealing Is Completed

				myTps.fileStolen_Completly();

				fileStealingBar_Image.fillAmount = 0;
				speed = 0;

				startStealing = false;
			}
		}
	}

	public void StartFilesStealing(){
		startStealing = true;
	}
}
