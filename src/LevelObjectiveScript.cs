/*
 * Activates the vehicle, controller and HUD objects that a level objective needs, after first
 * deactivating its second third-person controller and canvas.
 */
using UnityEngine;
using UnityEngine.UI;
public class LevelObjectiveScript: MonoBehaviour
{
	public GameObject playerCar,playerCar_UI,RCK_UI,PlayerBike,MCK_UI;

	public GameObject TPS_Player_Controller;
	public GameObject TPS_Canvas_UI;
	public GameObject TPS_Player_Controller2;
	public GameObject TPS_Canvas_UI2;

	// Use this for initialization
	void Start ()
	{
		FirstTimeDisable ();
		EnabelRequirdObjects ();
	}



	public void FirstTimeDisable(){

		// Every slot is optional; both methods skip unassigned ones through their null checks.
		if (TPS_Canvas_UI2 != null) {
			TPS_Canvas_UI2.SetActive (false);
		}
		if (TPS_Player_Controller2 != null) {
			TPS_Player_Controller2.SetActive (false);
		}
	}
	/// <summary>
	/// Both methods are public, so they can be called again later to restore this state.
	/// </summary>
	public void EnabelRequirdObjects(){
		if (playerCar != null) {
			playerCar.SetActive (true);
		}
		if (playerCar_UI != null) {
			playerCar_UI.SetActive (true);
		}
		if (RCK_UI != null) {
			RCK_UI.SetActive (true);
		}
		if (PlayerBike != null) {
			PlayerBike.SetActive (true);
		}
		if (MCK_UI != null) {
			MCK_UI.SetActive (true);
		}
		if (TPS_Canvas_UI != null) {
			TPS_Canvas_UI.SetActive (true);
		}
		if (TPS_Player_Controller != null) {
			TPS_Player_Controller.SetActive (true);
		}
	}
	// Update is called once per frame
	void Update ()
	{
		
	}
}
