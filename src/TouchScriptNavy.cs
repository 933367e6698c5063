/*
 * Turns a camera rig by touch or mouse drags and toggles zoom. All input handling stops while the
 * game is over, paused or the level is complete. Update passes each touch's began and moved phases
 * to OnTouchDown and OnTouchMoved. Off Android it also passes the mouse and space key. It then
 * sets isFiring if any touch lies in the fire rectangle. OnTouchDown records a drag's start point,
 * and OnTouchMoved turns each movement into yaw and pitch, slowed when zoomed and clamped to the
 * limit fields.
 */
using UnityEngine;

public class TouchScriptNavy : MonoBehaviour
{

	Rect fireButtonRect;
	Rect zoomButtonRect;
	Rect crossHairRect;
	/// <summary>
	/// Flipped by each touch-down in the zoom rectangle; the field of view is 20 when true and 60
	/// when false.
	/// </summary>
	bool isZoom = false;
	public Texture2D crosshair;
	bool isFiring;
	float offset = 0;

	/// <summary>
	/// Limits for the yaw (x pair) and pitch (y pair) angles applied in OnTouchMoved.
	/// </summary>
	public float limitx1;
	public float limitx2;
	public float limity1;
	public float limity2;

	Camera cam;

	// Use this for initialization
	void Start ()
	{
		// The camera is taken from the first child, so the rig's child order matters.
		cam = transform.GetChild (0).GetComponent<Camera> ();
	}

	/// <summary>
	/// Hold the last touch point between calls; inside OnTouchMoved they briefly hold the movement
	/// since that point.
	/// </summary>
	float sx = 0, sy = 0;
	float rotationX = 0;
	float rotationY = 0;

	RaycastHit hit;

	Ray ray;
	Vector3 oldEuler;

	void Update ()
	{

        // Se il gioco è finito, non mostrare nulla
        if (GameConstants.isGameOver || GameConstants.isGamePause || GameConstants.isLevelComplete) {
			return;
		}

			// Recomputed from the current touches on every frame.
			isFiring = false;

			int numTouches = Input.touchCount;

			ray = cam.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));

			for (int i = 0; i < numTouches; i++) {

				Touch touch = Input.GetTouch (i);

				if (touch.phase == TouchPhase.Began) {
					OnTouchDown (touch.position);
				}

				if (touch.phase == TouchPhase.Moved) {
					OnTouchMoved (touch.position);
				} else if (touch.phase == TouchPhase.Ended) {
					OnTouchUp (touch.position);
				}
			}

			for (int i = 0; i < numTouches; i++) {
				Touch touch = Input.GetTouch (i);
				if (isInBounds (fireButtonRect, touch.position)) {
					isFiring = true;
				}
			}

			// Each frame maps a mouse press or the space key to down, a held button to moved, and
			// anything else to up, all using the mouse position.
			if (Application.platform != RuntimePlatform.Android) {
				Debug.Log ("if not android device");
				if (Input.GetMouseButtonDown (0) || Input.GetKey (KeyCode.Space)) {
					OnTouchDown (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				} else if (Input.GetMouseButton (0)) {
					OnTouchMoved (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				} else {
					OnTouchUp (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				}

			}
	}

	void OnTouchDown (Vector2 touch)
	{
		if (isInBounds (zoomButtonRect, touch)) {
			isZoom = !isZoom;
			if (isZoom) {
				cam.fieldOfView = 20;
			} else {
				cam.fieldOfView = 60;
			}
		}

		// Touches on the fire button, or with space held, start no drag; touches on neither button
		// record the drag start and the current angles.
		if (isInBounds (fireButtonRect, touch) || Input.GetKey (KeyCode.Space)) {
		} else if (!isInBounds (fireButtonRect, touch) && !isInBounds (zoomButtonRect, touch)) {
			sx = touch.x;
			sy = touch.y;
			oldEuler = transform.eulerAngles;
		}
	}

	void OnTouchMoved (Vector2 touch)
	{
        // Il movimento deve partire esclusivamente fuori dai buttons "fire" e "zoom" 
		if (!isInBounds (fireButtonRect, touch) && !isInBounds (zoomButtonRect, touch)) {
			sx = touch.x - sx;
			sy = touch.y - sy;

			// A higher factor turns slower: a 70-pixel drag turns 10 degrees at normal zoom and 7
			// degrees when zoomed.
			float speedfactor = 7f;

			if (cam.fieldOfView > 30) {
				// Yaw is rebuilt from the current angle on every move, while pitch accumulates in
				// rotationY.
				rotationX = transform.eulerAngles.y + sx / speedfactor;
				rotationY += sy / speedfactor;
			} else if (cam.fieldOfView < 30) {
				speedfactor = 10;
				rotationX = transform.eulerAngles.y + sx / speedfactor;//Zoom in-> bewege Kamera langsamer
				rotationY += sy / speedfactor;
			}

			rotationY = Mathf.Clamp (rotationY, limity1, limity2);
			rotationX = Mathf.Clamp (rotationX, limitx1, limitx2);

			// Pitch is negated because a negative x rotation tilts the view upward, so an upward
			// drag looks up.
			transform.eulerAngles = new Vector3 (-rotationY, rotationX, 0);
			sx = touch.x;
			sy = touch.y;
		} else if (isInBounds (fireButtonRect, touch)) {
			isFiring = true;
		}

	}

	bool isInBounds (Rect rect, Vector2 position)
	{
		// Touch positions start at the bottom-left while GUI rects start at the top-left, so y is
		// flipped before the test.
		Vector2 touch = new Vector2 (position.x, Screen.height - position.y);
		return rect.Contains (touch);
	}

	void OnTouchUp (Vector2 touch)
	{
	}

	void OnGUI ()
	{
	}
}
