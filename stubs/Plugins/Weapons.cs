// Stand-in for the first-person weapons package (PlayerWeapons, FPSPlayer, WeaponBehavior): weapon
// objects switched on one at a time, the zoom flag, and each weapon's ammo and damage.
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
    public int firstWeapon;
    /// <summary>0 is unarmed, 1 to 3 the weapons.</summary>
    public GameObject[] weaponOrder;

    /// <summary>Only weaponOrder[n] stays active.</summary>
    public void MyCurrentWeapon(int n)
    {
        for (int i = 0; i < weaponOrder.Length; i++) weaponOrder[i].SetActive(i == n);
    }
}

public class FPSPlayer : MonoBehaviour
{
    public bool zoomed;
}

public class WeaponBehavior : MonoBehaviour
{
    public int ammo;
    public float damage;
}
