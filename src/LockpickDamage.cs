/*
 * Raises the shared lockpick damage counter through LockManagerScript when a collider tagged
 * Lockpick enters this trigger while pickBreaks is on.
 */
using UnityEngine;

public class LockpickDamage : MonoBehaviour
{
    public VariableManager Vman;
    public LockManagerScript lockMan;

    public GameObject soundMiss;

    void Start()
    {
        GameObject vm = GameObject.FindGameObjectWithTag("VariableManager");
        Vman = vm.GetComponent<VariableManager>();
    }

    private void OnTriggerEnter2D(Collider2D pin)
    {
        if (Vman.pickBreaks && pin.gameObject.tag == "Lockpick")
        {
            lockMan.LockpickDamage(); //makes lockpick fragile
        }

    }
}
