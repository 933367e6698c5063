using UnityEngine;

public class DoorCracking : MonoBehaviour {

	/// <summary>
	/// Each value is only a label for a door's axis; nothing in this class acts on it.
	/// </summary>
	public enum DoorType{Z,x}
	
	public DoorType doorType;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

}
}
