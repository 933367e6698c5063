/*
 * Runs an enemy's firing with two Timer objects cloned from a tagged scene object. When
 * enemyFireTime toggles, it stops, the muzzle effect shows and FiringTime starts. Each FiringTime
 * toggle plays one shot effect and sound. When the burst ends, one random roll may damage the
 * prison agent or the player, depending on the level, and enemyFireTime restarts. Enemy.NowFiring
 * starts the first wait.
 */
using UnityEngine;

public class EnemyFiring : MonoBehaviour {

    public float StartBeginTime = 2f;

    public float StartTimeDelay = 10f;

    public float FireTimeDelay = 1f;

    public int totalBulletToFire = 10;

    GameObject prefab_timer;

    public Timer enemyFireTime;

    public Timer FiringTime;

    public int toggleCount=0;

    public GameObject prefab_fireEffect;

	public GameObject fireAudio;

    Enemy enemyScript;

    public PrisonAgent prisonAgent;

    int selectedBullet=0;

	
	// Use this for initialization
	void Start () {

        prefab_fireEffect.SetActive(false);

        // CreateTimer clones this object, so one tagged fireTimer must be in the scene before
        // Start.
        prefab_timer = GameObject.FindGameObjectWithTag("fireTimer");

        enemyScript = transform.GetComponent<Enemy>();

        enemyFireTime = CreateTimer(StartBeginTime);

		FiringTime = CreateTimer(FireTimeDelay);

    }
	

	// Update is called once per frame
	void Update () {
		
       

        // Enemies marked dead, including by StopFiring or NowLookAtPlayer, stop both timers every
        // frame and show no effect.
        if (enemyScript.isDead)
        {
            enemyFireTime.Stop();
            FiringTime.Stop();

            prefab_fireEffect.SetActive(false);
            return;
        }
        
           if (enemyFireTime.Toggle())
            {
                enemyFireTime.Stop();

                prefab_fireEffect.SetActive(true);

            FiringTime.StartTimer();
                
            }

            if (FiringTime.Toggle())
            {
                if (GameConstants.LevelNo == 9)
                {
                    prefab_fireEffect.transform.LookAt(enemyScript.prisonAgent);
                }

                if (GameConstants.LevelNo == 10)
                {
                    prefab_fireEffect.transform.LookAt(enemyScript.player);
                }
                prefab_fireEffect.GetComponent<ParticleSystem>().Play();
			
				fireAudio.transform.GetComponent<AudioSource>().Play();

                     // With the default of 10, toggleCount climbs from 0 to 10 over ten shots and
                     // the eleventh shot ends the burst, so each burst fires eleven times.
                     if (toggleCount >= totalBulletToFire)
                        {
                          FiringTime.Stop();

                        // The int Range leaves out 7, so the roll is 3 to 6 and only 5 or 6 hit: a
                        // one in two chance.
                        selectedBullet = Random.Range(3, 7);

                        if (selectedBullet>4)
                        {
                            Debug.Log("Enemy Bullet is going to hit");

                            if (GameConstants.LevelNo == 9)
                            {
                                prisonAgent.Damage();
                            }

                            if (GameConstants.LevelNo == 10)
                            {
                                GameObject.Find("GamePlayScript").GetComponent<GamePlayScript>().SetDamage();

                            }
                          
                        }     

                        // The wait is restarted and its duration changed to StartTimeDelay,
                        // replacing the initial StartBeginTime.
                        enemyFireTime.StartTimer();

                        enemyFireTime.SetTimeDuration(StartTimeDelay);

                        toggleCount=0;

                    }
                    else
                    {
                     toggleCount++;
                    }
            }

        
	
	}

    private Timer CreateTimer(float delay)
    {
        GameObject timerObject = Instantiate(prefab_timer, Vector3.zero, Quaternion.identity);
        
        Timer script = (Timer)timerObject.GetComponent("Timer");

        script.SetTimeDuration(delay);

        return script;
    }
}
