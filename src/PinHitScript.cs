using System.Collections;
using UnityEngine;

/// <summary>
/// The lock pick. Its button pushes the pin above the pick up to the shear line, where the pin
/// meets LockPinScript's collider; the pin stays up until LockPinScript.RestPinsPosition drops it.
/// </summary>
public class PinHitScript : MonoBehaviour
{
    public bool isUseable = true;
    public Animator anim;
    public LockManagerScript lockManager;
    public LockPinScript lockPinScript;

    public void Pick_Button_OnClick()
    {
        if (!isUseable)
            return;
        isUseable = false;
        anim.enabled = false;
        GameObject pin = PinAbovePick();
        if (pin != null)
            pin.transform.position = new Vector3(pin.transform.position.x, lockPinScript.transform.position.y, pin.transform.position.z);
        StartCoroutine(PickReady());
    }

    /// <summary>
    /// The pin whose box spans the pick's x, or null when the pick is between pins.
    /// </summary>
    GameObject PinAbovePick()
    {
        GameObject nearest = null;
        float best = 0.5f;
        foreach (GameObject pin in lockManager.Pins)
        {
            float distance = Mathf.Abs(pin.transform.position.x - transform.position.x);
            if (distance < best)
            {
                best = distance;
                nearest = pin;
            }
        }
        return nearest;
    }

    /// <summary>
    /// A counted pin frees the pick 0.2 s later; after a bad pin LockPinScript frees it when the
    /// pins are reset.
    /// </summary>
    IEnumerator PickReady()
    {
        yield return new WaitForSeconds(0.2f);
        if (lockPinScript.lockedPins == 0 && PinAbovePick() != null)
            yield break;
        anim.enabled = true;
        isUseable = true;
    }
}
