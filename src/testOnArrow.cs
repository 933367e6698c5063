/*
 * Keeps a map arrow on an enemy in the map camera's view, held just inside the view's edge when
 * the enemy is outside it.
 */
using UnityEngine;

public class testOnArrow : MonoBehaviour
{
	public Transform arrow;
	public Transform enemy;
	Vector3 arrowPositionOnScreen;
	public Camera mapCamera;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		arrow.LookAt (enemy);

		arrow.position = new Vector3 (enemy.position.x,-12, enemy.position.z);

		// Overwrites the y and z angles set by LookAt so the arrow shows the enemy's heading; only
		// LookAt's x tilt remains.
		arrow.eulerAngles = new Vector3 (arrow.eulerAngles.x, enemy.eulerAngles.y, enemy.eulerAngles.z);
		Vector3 clampedEnemyPosition = mapCamera.WorldToViewportPoint(arrow.position);
	    // Clamping in viewport space holds the arrow just inside the map view, so an enemy at x
	    // 1.3 is drawn at 0.99; the depth is kept so the point maps back at the same distance.
	    clampedEnemyPosition.x = Mathf.Clamp (clampedEnemyPosition.x, 0.01f, 0.99f);
		clampedEnemyPosition.y = Mathf.Clamp (clampedEnemyPosition.y, 0.01f, 0.99f);
		arrow.position = mapCamera.ViewportToWorldPoint (clampedEnemyPosition);
	}
}
