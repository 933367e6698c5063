/*
 * On first player entry, plays a new gameplay clip, then disables the box collider so this fires
 * only once.
 */
using UnityEngine;

public class CrimeSoundChanger : MonoBehaviour {

	public AudioSource gamePlay_AudioSource;
	public AudioClip crimeThief_AudioClip;

	void OnTriggerEnter(Collider other)
	{

		if (other.gameObject.tag=="Player") {

			gamePlay_AudioSource.clip=crimeThief_AudioClip;
			gamePlay_AudioSource.Play();

			transform.GetComponent<BoxCollider>().enabled=false; 
		}
	}
}
