/*
 * Counts correctly set pins as they collide and then finishes or restarts the lock.
 * OnCollisionEnter2D reads a pin's tag under the current difficulty. A GoodPin adds one, while
 * BadPinN adds one only when exactly 5 − N pins are already set, and touching it earlier drops the
 * count to 0 and starts WaitReset. After the reset, RestPinsPosition moves the pins back, re-flags
 * the difficulty through DifficultyManagerScript and re-enables pinHitScript after a delay. Update
 * ends the round at a count of 5 by clearing the stored bad pins, playing the bolt sound, hiding
 * the lockpick and opening the door 3 s later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LockPinScript : MonoBehaviour
{
    /// <summary>
    /// Pins set so far in this attempt. A value of 5 ends the lock in Update, and a bad pin touched
    /// too early puts it back to 0.
    /// </summary>
    public int lockedPins;
    public GameObject lockpick;

    public Animator boltAnim;
    public GameObject soundBolt;
    public GameObject soundPinLock;
    public GameObject soundPinReset;
    public VariableManager variableManager;
    public LockManagerScript lockManager;
    public DifficultyManagerScript difficultyManager;
    public AudioSource doorCrack_Sound;
    public PinHitScript pinHitScript;
    public TPS tps;
    // Start is called before the first frame update
    void Start()
    {
        // The inspector value is replaced by the object tagged VariableManager, the same one the
        // other scripts read.
        GameObject vm = GameObject.FindGameObjectWithTag("VariableManager");
        variableManager = vm.GetComponent<VariableManager>();
    }

    /// <summary>
    /// Every difficulty follows one rule: BadPinN can only be the (6 − N)th pin set, when
    /// lockedPins equals 5 − N. For example, in Pioneer BadPin3 resets the count below 2 and sets
    /// at exactly 2. A bad pin touched after its turn matches no branch and changes nothing.
    /// </summary>
    void OnCollisionEnter2D(Collision2D p)
    {
        if (variableManager.difficulty == "Newbie")
        {
            // BadPin1 has to be the last of the five pins, reached only after four GoodPin
            // touches.
            if (p.gameObject.tag == "GoodPin")
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins <= 3)
            {
                // The count drops to 0 at once, and RestPinsPosition sets it to 0 again after the
                // 0.1 s wait, so pins touched in between do not carry over.
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins == 4)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
        }

        else if (variableManager.difficulty == "Apprentice")
        {

            // Apprentice adds BadPin2, which must be the fourth pin: it resets at 0 to 2 and sets
            // at 3.
            if (p.gameObject.tag == "GoodPin")
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins = lockedPins + 1;
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins <= 3)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin2" && lockedPins <= 2)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins == 4)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin2" && lockedPins == 3)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
        }

        else if (variableManager.difficulty == "Pioneer")
        {

            if (p.gameObject.tag == "GoodPin")
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins = lockedPins + 1;
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins <= 3)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin2" && lockedPins <= 2)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin3" && lockedPins <= 1)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins == 4)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin2" && lockedPins == 3)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin3" && lockedPins == 2)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
        }

        else if (variableManager.difficulty == "Professional")
        {

            if (p.gameObject.tag == "GoodPin")
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins = lockedPins + 1;
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins <= 3)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin2" && lockedPins <= 2)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin3" && lockedPins <= 1)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin4" && lockedPins <= 0)
            {
                // BadPin4 has to be the second pin, so it resets at 0 and sets at 1.
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins == 4)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin2" && lockedPins == 3)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin3" && lockedPins == 2)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin4" && lockedPins == 1)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
        }

        else if (variableManager.difficulty == "Master")
        {

            if (p.gameObject.tag == "GoodPin")
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins = lockedPins + 1;
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins <= 3)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin2" && lockedPins <= 2)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin3" && lockedPins <= 1)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin4" && lockedPins <= 0)
            {
                lockedPins = 0;
                StartCoroutine(WaitReset());
                soundPinReset.GetComponent<AudioSource>().Play();
            }
            else if (p.gameObject.tag == "BadPin1" && lockedPins == 4)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin2" && lockedPins == 3)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin3" && lockedPins == 2)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin4" && lockedPins == 1)
            {
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
            else if (p.gameObject.tag == "BadPin5" && lockedPins == 0)
            {
                // BadPin5 has no reset branch. It sets only as the first pin, with lockedPins at
                // 0, and a later touch does nothing.
                soundPinLock.GetComponent<AudioSource>().Play();
                lockedPins += 1;
            }
        }

    }

    /// <summary>
    /// Sets resetSame before the 0.1 s wait. RestPinsPosition then calls ChangeDifficulty, which
    /// sets needsReset and clears resetSame again.
    /// </summary>
    IEnumerator WaitReset()
    {
        variableManager.resetSame = true;
        yield return new WaitForSeconds(.1f);
        RestPinsPosition();
    }

    void Update()
    {
        if (lockedPins == 5) //comes when you get all installed correct
        {
            variableManager.theBadPin1 = 99; //sets values to unreachable
            variableManager.theBadPin2 = 99;
            variableManager.theBadPin3 = 99;
            variableManager.theBadPin4 = 99;
            variableManager.theBadPin5 = 99;

            soundBolt.GetComponent<AudioSource>().Play();
            // With resetSame cleared and needsReset set, the next DifficultyManagerScript.Start
            // goes to a fresh draw, and the 99s make every bad pin a new index.
            variableManager.resetSame = false;
            boltAnim.enabled = true;
            variableManager.needsReset = true; //need for the relock animation to happen
            lockpick.SetActive(false);

            // The door opens from this coroutine about 3 s later, and it keeps running after
            // lockedPins is cleared below.
            StartCoroutine(GiveCallToOpenTheDoor());
            

            
            Debug.Log("Game Over");
            lockedPins = 0; // so it will not play the end song more than one
        }
    }

    public void RestPinsPosition()  //reset the pins to position (2.41 y) in the lock
    {
        for (int i = 0; i < lockManager.Pins.Count; i++)
        {
            Debug.Log(lockManager.Pins[i].gameObject.transform.position.y);
            // Only the local y changes, to 2.41, while x is kept and z is forced to 0.
            lockManager.Pins[i].gameObject.transform.localPosition = new Vector3(lockManager.Pins[i].gameObject.transform.localPosition.x, 2.41f, 0);
        }

        
        // Keeps the chosen difficulty and sets needsReset. The bad pins are redrawn by the next
        // DifficultyManagerScript.Start, not here.
        difficultyManager.ChangeDifficulty(variableManager.difficulty);
        // ResetThePins runs on its own timer, and lockedPins is zeroed at once on the next line
        // rather than after that wait.
        StartCoroutine(ResetThePins());
        lockedPins = 0;

    }

    /// <summary>
    /// Turns pinHitScript's animator back on after 1 s, then sets its isUseable flag 0.2 s later.
    /// That is 1.3 s after the bad pin touch, counting WaitReset's 0.1 s.
    /// </summary>
    IEnumerator ResetThePins()
    {
        yield return new WaitForSeconds(1f);
        pinHitScript.anim.enabled = true;
        yield return new WaitForSeconds(.2f);
        pinHitScript.isUseable = true;
        
    }
    
    /// <summary>
    /// Plays the door crack 1 s after success and calls tps.OpenTheDoor 2 s after that.
    /// </summary>
    IEnumerator GiveCallToOpenTheDoor()
    {
        yield return new WaitForSeconds(1f);
        doorCrack_Sound.Play();
        yield return new WaitForSeconds(2f);
        tps.OpenTheDoor();
    }

}
