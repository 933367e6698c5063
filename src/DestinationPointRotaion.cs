/*
 * Scrolls the main texture of three materials diagonally, adding 0.2 per second to both offset
 * axes.
 */
using UnityEngine;

public class DestinationPointRotaion : MonoBehaviour {

	/// <summary>
	/// Needs three or more entries; only indices 0 to 2 are written.
	/// </summary>
	public Material[] destinationPoint_Materials;
	
	float offset;
	
	// Update is called once per frame
	void Update () {
	
		offset += Time.deltaTime * 0.2f;
		
		destinationPoint_Materials [0].mainTextureOffset = new Vector2 (offset, offset);
		destinationPoint_Materials [1].mainTextureOffset = new Vector2 (offset, offset);
		destinationPoint_Materials [2].mainTextureOffset = new Vector2 (offset, offset);
	}
}
