/*
 * Keeps the list of lock pins, marks the bad ones by tag, and tracks wear on the lockpick. Each
 * difficulty's Set method first tags every pin GoodPin and clears needsReset. It then tags BadPin1
 * up to BadPinN, reusing an index stored on VariableManager when that index is 4 or less and
 * drawing a new one otherwise. Fresh draws are written back, so a later reuse pass can tag the
 * same pins again. LockpickDamage raises a shared counter that Update compares with the lockpick's
 * stamina.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LockManagerScript : MonoBehaviour
{
    /// <summary>
    /// Replaced in Start by the VariableManager found by tag, which holds the difficulty flags and
    /// the stored bad pin indices.
    /// </summary>
    public VariableManager Vman;
    public DifficultyManagerScript dMan;
    /// <summary>
    /// Indexed by stored or drawn pin numbers up to 4, so it must hold at least five entries.
    /// </summary>
    public List<GameObject> Pins = new List<GameObject>();
    public GameObject soundSnap;
    public GameObject soundPinReset;

    public Text displayDif;

    public void LockpickDamage() // increases damage taken to lockpick
    {
        Vman.lockpickDamage++;
    }

    private void Update()
    {
        // While pickBreaks is on, the snap sound plays and the counter returns to 0 on the frame
        // that damage equals stamina. For example, with stamina 3 the third LockpickDamage call
        // triggers it. The label is rewritten every frame.
        if (Vman.pickBreaks)
        {

            if (Vman.lockpickDamage == Vman.lockpickStamina)
            {
                soundSnap.GetComponent<AudioSource>().Play();
                Vman.lockpickDamage = 0;
            }
            displayDif.text = "Door Cracking";
        }
    }

    void Start()
    {
        GameObject vm = GameObject.FindGameObjectWithTag("VariableManager");
        Vman = vm.GetComponent<VariableManager>();
    }

    /// <summary>
    /// Tags one pin BadPin1 after resetting the rest to GoodPin. Clearing needsReset keeps the next
    /// DifficultyManagerScript.Start from drawing again.
    /// </summary>
    public void SetNewbie()
    {
        SetAllPinsToGood();
        Vman.needsReset = false;
        int badPin = 10; //if statements make the bad pins and set their tags 

        // Anything above 4, such as the 99 set by SetDifficulty, draws from Random.Range(0, 4).
        // That call returns 0 to 3 because the integer maximum is exclusive, while a stored 0 to 4
        // is reused as is.
        if (Vman.theBadPin1 > 4)
        {
            badPin = Random.Range(0, 4);
            Vman.theBadPin1 = badPin;
            GameObject bPin;
            bPin = Pins[badPin];
            bPin.tag = "BadPin1";
        }
        else if (Vman.theBadPin1 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin1];
            bPin.tag = "BadPin1";
        }


    }

    /// <summary>
    /// Removes every BadPin tag left from the previous setup, so a pin from an earlier draw cannot
    /// keep its old tag.
    /// </summary>
    void SetAllPinsToGood()
    {
        for (int i = 0; i < Pins.Count; i++)
        {
            Pins[i].tag = "GoodPin";
        }
    }

    /// <summary>
    /// Two bad pins, where the second may only take an index the first does not hold.
    /// </summary>
    public void SetApprentice()
    {
        SetAllPinsToGood();
        Vman.needsReset = false;
        int badPin = 10; //if statements make the bad pins and set their tags 
        int badPin2 = 10;

        if (Vman.theBadPin1 > 4)
        {
            badPin = Random.Range(0, 4);
            Vman.theBadPin1 = badPin;
            GameObject bPin;
            bPin = Pins[badPin];
            bPin.tag = "BadPin1";
        }
        else if (Vman.theBadPin1 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin1];
            bPin.tag = "BadPin1";
        }
        if (Vman.theBadPin2 > 4)
        {
            // Redraws until it differs from the first bad pin, drawn above or stored, so the pair
            // lands on two different pins.
            do
            {
                badPin2 = Random.Range(0, 4);
            } while (badPin2 == Vman.theBadPin1);
            
            Vman.theBadPin2 = badPin2;
            GameObject bPin;
            bPin = Pins[badPin2];
            bPin.tag = "BadPin2";
        }
        else if (Vman.theBadPin2 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin2];
            bPin.tag = "BadPin2";
        }
            // Logs 10, the starting value, for any pin whose index was reused rather than drawn.
            Debug.Log(badPin2 + " - 4th");
        Debug.Log(badPin + " - 5th");
    }

    /// <summary>
    /// Three bad pins built the same way as SetApprentice, with a third that must avoid the first
    /// two.
    /// </summary>
    public void SetPioneer()
    {
        SetAllPinsToGood();
        Vman.needsReset = false;
        int badPin = 10; //if statements make the bad pins and set their tags 
        int badPin2 = 10;
        int badPin3 = 10;

        if (Vman.theBadPin1 > 4)
        {
            badPin = Random.Range(0, 4);
            Vman.theBadPin1 = badPin;
            GameObject bPin;
            bPin = Pins[badPin];
            bPin.tag = "BadPin1";
        }
        else if (Vman.theBadPin1 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin1];
            bPin.tag = "BadPin1";
        }
        if (Vman.theBadPin2 > 4)
        {
            do
            {
                badPin2 = Random.Range(0, 4);
            } while (badPin2 == Vman.theBadPin1);

            Vman.theBadPin2 = badPin2;
            GameObject bPin;
            bPin = Pins[badPin2];
            bPin.tag = "BadPin2";
        }
        else if (Vman.theBadPin2 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin2];
            bPin.tag = "BadPin2";
        }
        if (Vman.theBadPin3 > 4)
        {
            // When the first two hold two different values in 0 to 3, each pass has a two in four
            // chance of ending the loop.
            do
            {
                badPin3 = Random.Range(0, 4);
            } while (badPin3 == Vman.theBadPin1 || badPin3 == Vman.theBadPin2);

            Vman.theBadPin3 = badPin3;
            GameObject bPin;
            bPin = Pins[badPin3];
            bPin.tag = "BadPin3";
        }
        else if (Vman.theBadPin3 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin3];
            bPin.tag = "BadPin3";
        }
        Debug.Log(badPin3 + " - 3rd");
        Debug.Log(badPin2 + " - 4th");
        Debug.Log(badPin + " - 5th");
    }

    /// <summary>
    /// Four bad pins. Since the draws only cover 0 to 3, once three are taken the fourth has
    /// exactly one value left.
    /// </summary>
    public void SetProfessional()
    {
        SetAllPinsToGood();
        Vman.needsReset = false;
        int badPin = 10; //if statements make the bad pins and set their tags 
        int badPin2 = 10;
        int badPin3 = 10;
        int badPin4 = 10;

        if (Vman.theBadPin1 > 4)
        {
            badPin = Random.Range(0, 4);
            Vman.theBadPin1 = badPin;
            GameObject bPin;
            bPin = Pins[badPin];
            bPin.tag = "BadPin1";
        }
        else if (Vman.theBadPin1 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin1];
            bPin.tag = "BadPin1";
        }
        if (Vman.theBadPin2 > 4)
        {
            do
            {
                badPin2 = Random.Range(0, 4);
            } while (badPin2 == Vman.theBadPin1);

            Vman.theBadPin2 = badPin2;
            GameObject bPin;
            bPin = Pins[badPin2];
            bPin.tag = "BadPin2";
        }
        else if (Vman.theBadPin2 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin2];
            bPin.tag = "BadPin2";
        }
        if (Vman.theBadPin3 > 4)
        {
            do
            {
                badPin3 = Random.Range(0, 4);
            } while (badPin3 == Vman.theBadPin1 || badPin3 == Vman.theBadPin2);

            Vman.theBadPin3 = badPin3;
            GameObject bPin;
            bPin = Pins[badPin3];
            bPin.tag = "BadPin3";
        }
        else if (Vman.theBadPin3 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin3];
            bPin.tag = "BadPin3";
        }
        if (Vman.theBadPin4 > 4)
        {
            // For example, with 2, 0 and 3 taken only 1 ends this loop, which is about one pass in
            // four.
            do
            {
                badPin4 = Random.Range(0, 4);
            } while (badPin4 == Vman.theBadPin1 || badPin4 == Vman.theBadPin2 || badPin4 == Vman.theBadPin3);

            Vman.theBadPin4 = badPin4;
            GameObject bPin;
            bPin = Pins[badPin4];
            bPin.tag = "BadPin4";
        }
        else if (Vman.theBadPin4 <= 4)
        {
            GameObject bPin;
            bPin = Pins[Vman.theBadPin4];
            bPin.tag = "BadPin4";
        }
        Debug.Log(badPin4 + " - 2nd");
        Debug.Log(badPin3 + " - 3rd");
        Debug.Log(badPin2 + " - 4th");
        Debug.Log(badPin + " - 5th");
    }

    /// <summary>
    /// Five bad pins on the same pattern, and only the fifth draw can reach index 4.
    /// </summary>
    public void SetMaster()
    {
    SetAllPinsToGood();
    Vman.needsReset = false;
    int badPin = 10; //if statements make the bad pins and set their tags 
    int badPin2 = 10;
    int badPin3 = 10;
    int badPin4 = 10;
    int badPin5 = 10;

    if (Vman.theBadPin1 > 4)
    {
        badPin = Random.Range(0, 4);
        Vman.theBadPin1 = badPin;
        GameObject bPin;
        bPin = Pins[badPin];
        bPin.tag = "BadPin1";
    }
    else if (Vman.theBadPin1 <= 4)
    {
        GameObject bPin;
        bPin = Pins[Vman.theBadPin1];
        bPin.tag = "BadPin1";
    }
    if (Vman.theBadPin2 > 4)
    {
        do
        {
            badPin2 = Random.Range(0, 4);
        } while (badPin2 == Vman.theBadPin1);

        Vman.theBadPin2 = badPin2;
        GameObject bPin;
        bPin = Pins[badPin2];
        bPin.tag = "BadPin2";
    }
    else if (Vman.theBadPin2 <= 4)
    {
        GameObject bPin;
        bPin = Pins[Vman.theBadPin2];
        bPin.tag = "BadPin2";
    }
    if (Vman.theBadPin3 > 4)
    {
        do
        {
            badPin3 = Random.Range(0, 4);
        } while (badPin3 == Vman.theBadPin1 || badPin3 == Vman.theBadPin2);

        Vman.theBadPin3 = badPin3;
        GameObject bPin;
        bPin = Pins[badPin3];
        bPin.tag = "BadPin3";
    }
    else if (Vman.theBadPin3 <= 4)
    {
        GameObject bPin;
        bPin = Pins[Vman.theBadPin3];
        bPin.tag = "BadPin3";
    }
    if (Vman.theBadPin4 > 4)
    {
        do
        {
            badPin4 = Random.Range(0, 4);
        } while (badPin4 == Vman.theBadPin1 || badPin4 == Vman.theBadPin2 || badPin4 == Vman.theBadPin3);

        Vman.theBadPin4 = badPin4;
        GameObject bPin;
        bPin = Pins[badPin4];
        bPin.tag = "BadPin4";
    }
    else if (Vman.theBadPin4 <= 4)
    {
        GameObject bPin;
        bPin = Pins[Vman.theBadPin4];
        bPin.tag = "BadPin4";
    }

    if (Vman.theBadPin5 > 4)
    {
        // Random.Range(0, 5) returns 0 to 4. If the first four hold 0 to 3 in any order, the loop
        // exits only on 4; for example, 1, 3, 0 and 2 leave 4 as BadPin5.
        do
        {
            badPin5 = Random.Range(0, 5);
        } while (badPin5 == Vman.theBadPin1 || badPin5 == Vman.theBadPin2 || badPin5 == Vman.theBadPin3 || badPin5 == Vman.theBadPin4);

        Vman.theBadPin5 = badPin5;
        GameObject bPin;
        bPin = Pins[badPin5];
        bPin.tag = "BadPin5";
    }
    else if (Vman.theBadPin5 <= 4)
    {
        GameObject bPin;
        bPin = Pins[Vman.theBadPin5];
        bPin.tag = "BadPin5";
    }
        Debug.Log(badPin5 + " - 1st");
    Debug.Log(badPin4 + " - 2nd");
    Debug.Log(badPin3 + " - 3rd");
    Debug.Log(badPin2 + " - 4th");
    Debug.Log(badPin + " - 5th");
}
}
