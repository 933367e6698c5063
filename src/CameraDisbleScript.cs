using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fills a bar over time and tells TPS once it is full.
/// </summary>
public class CameraDisbleScript : MonoBehaviour {
	
	public TPS myTps;
	public UnityEngine.UI.Image cameraDisableBar_Image;
	
	bool startDisabling;
	
	float progress;
	
	// Update is called once per frame
	void Update () {
		
		if (startDisabling == true) {
			
			// At 0.15 per second the bar fills in about 6.7 seconds.
			progress += Time.deltaTime * 0.15f;
			
			cameraDisableBar_Image.fillAmount = progress;
			
			// Image.fillAmount is clamped to 1, so once progress passes 1 this exact comparison
			// becomes true.
			if (cameraDisableBar_Image.fillAmount == 1) {
				myTps.CameraDisabled_Completly ();
				cameraDisableBar_Image.fillAmount = 0;
				progress = 0;
				startDisabling = false;
			}
		}
		
		
	}


	public void StartCameraDisabling()
	{
		startDisabling = true;
	}
}
