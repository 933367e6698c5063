/*
 * Turns finger drags into a scaled look delta.
 */
using UnityEngine;

public class GetTouch : MonoBehaviour {
	public Vector2 touchData=new Vector2();
	public float smoothness;

	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Returns the first moving touch's deltaPosition times smoothness, or zero when no touch moved
	/// this frame.
	/// </summary>
	public Vector2 right(){
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary) {
				if (Input.touchCount > 0 && touch.phase == TouchPhase.Moved) {
					touchData = Input.GetTouch (i).deltaPosition*smoothness;
					return touchData;
				}
			} 
		}
		return Vector2.zero;
	}
}
