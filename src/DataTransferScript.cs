using UnityEngine;

public class DataTransferScript : MonoBehaviour {

	public TPS myTps;
	public UnityEngine.UI.Image dataTransferBar_Image;
	
	bool startTransfering;
	
	float progress;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (startTransfering == true) {

			// 0.15 per second means about 6.7 seconds to fill the bar.
			progress += Time.deltaTime * 0.15f;

			dataTransferBar_Image.fillAmount = progress;

			// Relies on fillAmount clamping at 1; progress starts again from 0 after.
			if (dataTransferBar_Image.fillAmount == 1) {
				myTps.DataTransfered_Completly ();
				dataTransferBar_Image.fillAmount = 0;
				progress = 0;
				startTransfering = false;
			}

		}

	}

	public void StartDataTransfering()
	{
		startTransfering = true;
	}

}
