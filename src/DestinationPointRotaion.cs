using UnityEngine;

public class DestinationPointRotaion : MonoBehaviour {

	public Material[] destinationPoint_Materials;
	
	float speed;
	
	// Update is called once per frame
	void Update () {
	
		speed += Time.deltaTime * 0.2f;
		
		// Elements 0 to 2 are used, so the array needs at least three materials; each one scrolls
		// diagonally at 0.2 UV per second.
		destinationPoint_Materials [0].mainTextureOffset = new Vector2 (speed, speed);
		destinationPoint_Materials [1].mainTextureOffset = new Vector2 (speed, speed);
		destinationPoint_Materials [2].mainTextureOffset = new Vector2 (speed, speed);
	}
}
