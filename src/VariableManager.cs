using UnityEngine;

/// <summary>
/// Keeps the lock's state between the lock scripts. Its object carries the tag "VariableManager".
/// </summary>
public class VariableManager : MonoBehaviour
{
    /// <summary>
    /// "none" until a difficulty is first set.
    /// </summary>
    public string difficulty = "none";
    public bool needsReset;
    public bool resetSame;
    /// <summary>
    /// Pin indexes 0 to 4; 99 means no pin is stored.
    /// </summary>
    public int theBadPin1 = 99;
    public int theBadPin2 = 99;
    public int theBadPin3 = 99;
    public int theBadPin4 = 99;
    public int theBadPin5 = 99;
    public int lockpickDamage;
    public int lockpickStamina;
    public bool pickBreaks;
}
