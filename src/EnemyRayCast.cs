using UnityEngine;

public class EnemyRayCast : MonoBehaviour {

    Ray ray;

    RaycastHit hit;

   float value;
   
	bool yes=true;

	// Use this for initialization
	void Start () {

		Rotation ();
	}
	
	// Update is called once per frame
void Update () {


     // The ray is 20 units long along the sweeping forward direction, and it stops checking after
     // the level is complete or the game is over.
     if (Physics.Raycast(transform.position, transform.forward, out hit, 20) && GameConstants.isLevelComplete==false && GameConstants.isGameOver==false)
        {

		if (hit.collider.tag=="Player" && transform.parent.GetComponent<Enemy>().isDead==false)
			{
				Debug.Log("Player is Detected by Enemy: "+transform.parent.gameObject.name);
				
				GameConstants.isPlayerVisible=true;
				GameConstants.isGameOver=true;
				
				GameObject.Find("GameOverScript").GetComponent<GameOverScript>().MissionFailed(0.5f);
                
			}

        }
}

	void Rotation()
	{
	
	// Sweeps locally between y 60 and 300 through oncomplete callbacks that call each other, which
	// never stop.
	iTween.RotateTo(transform.gameObject, iTween.Hash("y",60,"time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true,"oncomplete","newRotation"));
	}

	void newRotation()
	{
	iTween.RotateTo(transform.gameObject, iTween.Hash("y",300,"time",0.5f,"easetype",iTween.EaseType.linear,"islocal",true,"oncomplete","Rotation"));
	}
}
