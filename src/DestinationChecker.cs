using UnityEngine;

public class DestinationChecker : MonoBehaviour {

	public GamePlayScript gamePlayScript;
	
	public GameObject doorForTPS;
	public GameObject dumyBus;
	
	public GameObject TPS_UI;
	public GameObject TPS_Controller_parent;
	public GameObject TPS_Controller_Model;
	public GameObject TPS_Point;
	
	public GameObject Bus_Vehicle;
	public GameObject Bus_UI;
	public GameObject RCK_UI;
	public GameObject DummyBusFlame;
	
	public GameObject policeCarFlame;
	
	public GameObject policeTotalKills_Bar;
	public GameObject carTimer;
	public GameObject bikeTimer;
	
	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// The door prompt shows only while the player stays in the trigger.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			
			doorForTPS.SetActive (true);
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player") {
			
			doorForTPS.SetActive (false);
		}
	}

	public void Convert_VehicleTo_TPS()
	{

		// Turning off the trigger stops OnTriggerStay from bringing the door prompt back after the
		// switch.
		transform.GetComponent<BoxCollider>().enabled=false; 
		
		//Activating Dumy Bus for TPS
		dumyBus.transform.position=Bus_Vehicle.transform.position;
		// The dummy bus stands in where the real bus was, because the real bus's parent is hidden
		// next.
		dumyBus.SetActive(true);
		
		//Hide the bus
		Bus_Vehicle.transform.parent.gameObject.SetActive (false);	
		
		//Bus UI Hide
		Bus_UI.SetActive (false);
		
		//RCK UI Hide
		RCK_UI.SetActive (false);
		
		//Setting the Position of TPS Controller
		TPS_Controller_Model.transform.position =TPS_Point.transform.position;
		// The controller is placed at TPS_Point before it is activated, so it never appears at its
		// old spot.
		TPS_Controller_Model.transform.eulerAngles = TPS_Point.transform.eulerAngles;
		
		//TPS UI Show
		TPS_UI.SetActive (true);
		
		//Activating the TPS Controller
		TPS_Controller_parent.SetActive (true);

		//Hide the Dumy Bus Flame Functionality
		if(DummyBusFlame!=null)
		{
			DummyBusFlame.SetActive(false);
		}
		
		//enabling police Car Boom
		if(policeCarFlame!=null)
		{
			policeCarFlame.SetActive(true);
			
			// The police car's parent collider is turned on together with its flame.
			policeCarFlame.transform.parent.transform.GetComponent<BoxCollider>().enabled=true;
		}
		
		//Hiding the Door
		if (doorForTPS != null) {
			doorForTPS.SetActive (false);
		}
		
		//Timer off
		carTimer.SetActive (false);
		// carTimer and bikeTimer have no null check, unlike the optional objects here, so both
		// must be assigned.
		bikeTimer.SetActive (false);

		gamePlayScript.Show_3rd_Objective ();

		//The Police Total Kill Bar
		if(policeTotalKills_Bar!=null)
		{
			policeTotalKills_Bar.SetActive (true);
		}
	}
}
