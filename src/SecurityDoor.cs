/*
 * Plays a door-hacking effect with three scrolling columns. SecurityDoor_Hacking starts both the
 * per-frame scrolling in Update and the startCounting coroutine. The coroutine stops the columns
 * one at a time, replacing each with a randomly picked Security_Number sprite and a sound, then
 * reports the door hacked to myTps. Update moves each column's uvRect only while that column's
 * flag is still set.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SecurityDoor : MonoBehaviour
{
	public TPS myTps;
	public RawImage col1, col2, col3;
	public Sprite[] Security_Number;
	private int randomSpriteNUmber;

	public float speed;
	private bool col1Bool = true, col2Bool = true, col3Bool = true;
	public Image col1Image, col2Image, col3Image;

	private bool startHacking;
	public AudioSource typing, finalNumber;

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
		if (startHacking) {
			if (col1Bool || col2Bool || col3Bool) {
				// speed grows by 2 plus the frame time on each frame, until all three columns have
				// stopped.
				speed += Time.deltaTime + 2;
			}
			if (col1Bool) {
				col1.uvRect = new Rect (0, speed, 1, 1);
			}
			if (col2Bool) {
				// A negative offset scrolls the middle column the opposite way.
				col2.uvRect = new Rect (0, -speed, 1, 1);
			}
			if (col3Bool) {
				col3.uvRect = new Rect (0, speed, 1, 1);
			}
		}
	}

	public void SecurityDoor_Hacking ()
	{
		startHacking = true;
		typing.Play ();
		StartCoroutine (startCounting ());
	}

	public IEnumerator startCounting ()
	{
		//Start Stopping
		yield return new WaitForSeconds (3);

		// Columns stop at 3 s, 4.5 s and 6 s after the call, and myTps is told at 7 s.
		col1Bool = false;
		col1.gameObject.SetActive (false);
		// Range(0, 8) returns 0 to 7, so only the first eight Security_Number entries can appear.
		randomSpriteNUmber = Random.Range (0, 8);
		col1Image.sprite = Security_Number [randomSpriteNUmber];
		finalNumber.Play ();
		col1Image.gameObject.SetActive (true);

		yield return new WaitForSeconds (1.5f);
		col2Bool = false;
		col2.gameObject.SetActive (false);
		randomSpriteNUmber = Random.Range (0, 8);
		col2Image.sprite = Security_Number [randomSpriteNUmber];
		finalNumber.Play ();
		col2Image.gameObject.SetActive (true);

		yield return new WaitForSeconds (1.5f);
		col3Bool = false;
		col3.gameObject.SetActive (false);
		randomSpriteNUmber = Random.Range (0, 8);
		col3Image.sprite = Security_Number [randomSpriteNUmber];
		finalNumber.Play ();
		typing.Stop ();
		col3Image.gameObject.SetActive (true);

		yield return new WaitForSeconds (1f);

		myTps.DoorIsHacked ();
	}
}
