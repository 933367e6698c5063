/*
 * Decides which lock pins are bad when the scene starts, using the difficulty and reset flags on
 * the shared VariableManager. Start either draws a fresh set through SetDifficulty or re-tags the
 * pins saved from the last attempt. SetDifficulty clears the stored pin indices and hands off to
 * the matching LockManagerScript Set method. ChangeDifficulty only writes the flags, and the pins
 * follow at the next Start.
 */
using UnityEngine;

public class DifficultyManagerScript : MonoBehaviour
{
    public VariableManager vman;

    public LockManagerScript lMan;

    // Start is called before the first frame update
    void Start()
    {
        GameObject vm = GameObject.FindGameObjectWithTag("VariableManager");
        vman = vm.GetComponent<VariableManager>();

        // "none" means no difficulty has been chosen yet, so it falls back to Newbie and forces a
        // fresh draw.
        if (vman.difficulty == "none")
        {
            vman.difficulty = "Newbie";
            vman.needsReset = true;
            SetDifficulty(vman.difficulty);
        }
        else if (vman.needsReset == true)
        {
            SetDifficulty(vman.difficulty);
        }
        else if(vman.needsReset == false && vman.difficulty == "Newbie" && vman.resetSame == true)
        {
            // With resetSame set and no reset pending, the stored indices are reused, so the bad
            // pins land where they were. Each later branch tags one more pin, from one for Newbie
            // up to five for Master, and any other difficulty string tags nothing.
            GameObject badpin = lMan.Pins[vman.theBadPin1];
            badpin.gameObject.tag = "BadPin1";
        }
        else if (vman.needsReset == false && vman.difficulty == "Apprentice" && vman.resetSame == true)
        {
            GameObject badpin = lMan.Pins[vman.theBadPin1];
            badpin.gameObject.tag = "BadPin1";
            GameObject badpin2 = lMan.Pins[vman.theBadPin2];
            badpin2.gameObject.tag = "BadPin2";
        }
        else if (vman.needsReset == false && vman.difficulty == "Pioneer" && vman.resetSame == true)
        {
            GameObject badpin = lMan.Pins[vman.theBadPin1];
            badpin.gameObject.tag = "BadPin1";
            GameObject badpin2 = lMan.Pins[vman.theBadPin2];
            badpin2.gameObject.tag = "BadPin2";
            GameObject badpin3 = lMan.Pins[vman.theBadPin3];
            badpin3.gameObject.tag = "BadPin3";
        }
        else if (vman.needsReset == false && vman.difficulty == "Professional" && vman.resetSame == true)
        {
            GameObject badpin = lMan.Pins[vman.theBadPin1];
            badpin.gameObject.tag = "BadPin1";
            GameObject badpin2 = lMan.Pins[vman.theBadPin2];
            badpin2.gameObject.tag = "BadPin2";
            GameObject badpin3 = lMan.Pins[vman.theBadPin3];
            badpin3.gameObject.tag = "BadPin3";
            GameObject badpin4 = lMan.Pins[vman.theBadPin4];
            badpin4.gameObject.tag = "BadPin4";
        }
        else if (vman.needsReset == false && vman.difficulty == "Master" && vman.resetSame == true)
        {
            GameObject badpin = lMan.Pins[vman.theBadPin1];
            badpin.gameObject.tag = "BadPin1";
            GameObject badpin2 = lMan.Pins[vman.theBadPin2];
            badpin2.gameObject.tag = "BadPin2";
            GameObject badpin3 = lMan.Pins[vman.theBadPin3];
            badpin3.gameObject.tag = "BadPin3";
            GameObject badpin4 = lMan.Pins[vman.theBadPin4];
            badpin4.gameObject.tag = "BadPin4";
            GameObject badpin5 = lMan.Pins[vman.theBadPin5];
            badpin5.gameObject.tag = "BadPin5";
        }


    }

    /// <summary>
    /// Nothing is re-tagged here. Setting needsReset sends the next Start down the SetDifficulty
    /// branch, and resetSame is cleared with it.
    /// </summary>
    public void ChangeDifficulty(string dif)
    {
        vman.difficulty = dif;
        vman.needsReset = true;
        vman.resetSame = false;
    }

    public void SetDifficulty(string dif)
    {
        // 99 is above the 4 that the Set methods test, so every bad pin is drawn again instead of
        // reused. For example, theBadPin1 = 99 fails the <= 4 check, and SetNewbie draws
        // Random.Range(0, 4).
        vman.theBadPin1 = 99;
        vman.theBadPin2 = 99;
        vman.theBadPin3 = 99;
        vman.theBadPin4 = 99;
        vman.theBadPin5 = 99;
        // The choice is read from vman.difficulty, and an unmatched name leaves all five indices
        // at 99 with the pin tags untouched.
        switch (vman.difficulty)
        {
            case "Newbie":
                lMan.SetNewbie();
                break;
            case "Apprentice":
                lMan.SetApprentice();
                break;
            case "Pioneer":
                lMan.SetPioneer();
                break;
            case "Professional":
                lMan.SetProfessional();
                break;
            case "Master":
                lMan.SetMaster();
                break;
            default:
                break;
        }

        

    }
}
