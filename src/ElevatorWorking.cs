/*
 * Plays an elevator transition. A request sets a flag, and the next Update shows a black image and
 * starts a fade in that adds 0.1 alpha every 0.05 seconds. A second after full black the TPS
 * player is moved to the spawn point, then the image fades back out and is hidden.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ElevatorWorking : MonoBehaviour {

    public TPS myTps;
    public GameObject newSpawnPoint;

    public UnityEngine.UI.Image elevatorBlack_Image;

    /// <summary>
    /// Read in Update, so the coroutine chain starts on a frame tick and only once per request.
    /// </summary>
    bool startWorking;

    float alpha;

    // Use this for initialization
    void Start()
    {
        elevatorBlack_Image.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (startWorking == true)
        {
            elevatorBlack_Image.gameObject.SetActive(true);
            StartCoroutine(Go());
            startWorking = false;
        }
    }

  public void StartElevatorWorking()
    {
        startWorking = true;
    }

 public  IEnumerator NewPosition()
    {
        yield return new WaitForSeconds(1f);
        myTps.transform.position = newSpawnPoint.transform.position;
        myTps.transform.eulerAngles = newSpawnPoint.transform.eulerAngles;
        StartCoroutine(Down());
    }

    IEnumerator Go()
    {
        yield return new WaitForSeconds(0.05f);
        // Ten steps bring alpha to about 1, so the fade in lasts roughly half a second.
        alpha += 0.1f;
        elevatorBlack_Image.color = new Color(0, 0, 0, alpha);
        if (alpha < 1)
        {
            StartCoroutine(Go());
        }
        else
        {
            StartCoroutine(NewPosition());
        }
    }

    IEnumerator Down()
    {
        yield return new WaitForSeconds(0.05f);
        // alpha goes back down from its peak, so the fade out takes about as many steps as the
        // fade in.
        alpha -= 0.1f;
        elevatorBlack_Image.color = new Color(0, 0, 0, alpha);
        if (alpha > 0)
        {
            StartCoroutine(Down());
        }
        else
        {
            elevatorBlack_Image.gameObject.SetActive(false);
        }
    }
}
