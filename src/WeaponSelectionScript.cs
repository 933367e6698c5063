/*
 * Runs the weapon selection menu in both camera modes. changeFTPS, which SwitchToFPS sets, decides
 * which HUD is hidden and restored and how a weapon is equipped. In third person the script
 * toggles one of three objects in tps_weapon_array, and in first person it calls
 * PlayerWeapons.MyCurrentWeapon. Each choice records the weapon's name and index in GameConstants,
 * and SwitchToFPS later reads that index to equip the same weapon. Menu actions finish through
 * Back_Button_OnClick, which closes the menu and restores the HUD.
 */
using UnityEngine;

public class WeaponSelectionScript : MonoBehaviour
{
    public GamePlayScript gameplayScript;
    public PlayerWeapons playerWeaponScript;
    public GameObject weaponSelection_UI;
    public GameObject TPS_UI;
    public GameObject FPS_UI;
    public GameObject PauseButton;
    public GameObject hintButton;
    public GameObject weaponSelection_Button;
    /// <summary>
    /// True after SwitchToFPS; each handler branches on it to choose the FPS or TPS HUD and the
    /// matching equip path.
    /// </summary>
    public bool changeFTPS;
    public GameObject tps_Camera;
    public GameObject fps_Camera;
    public GameObject[] tps_weapon_array;
    public AudioSource buttonClick_Sound;

    /// <summary>
    /// Starts with the M1911 shown in third person and recorded in GameConstants as index 0; the
    /// selection button starts hidden.
    /// </summary>
    private void Start()
    {
        this.weaponSelection_UI.SetActive(false);
        this.weaponSelection_Button.SetActive(false);
        this.tps_weapon_array[0].SetActive(true);
        GameConstants.weaponName = "M1911";
        GameConstants.weaponIndex = 0;
    }

    /// <summary>
    /// Closes the menu, restores the pause and hint buttons, and shows the current mode's HUD
    /// together with the selection button.
    /// </summary>
    public void Back_Button_OnClick()
    {
        this.buttonClick_Sound.Play();
        this.PauseButton.SetActive(true);
        this.hintButton.SetActive(true);
        if (!this.changeFTPS)
        {
            this.weaponSelection_UI.SetActive(false);
            this.TPS_UI.SetActive(true);
            this.weaponSelection_Button.SetActive(true);
        }
        else
        {
            this.weaponSelection_UI.SetActive(false);
            this.weaponSelection_Button.SetActive(true);
            this.FPS_UI.SetActive(true);
        }
    }

    public void WeaponSelection_Button_OnClick()
    {
        this.buttonClick_Sound.Play();
        this.weaponSelection_UI.SetActive(true);
        this.weaponSelection_Button.SetActive(false);
        this.PauseButton.SetActive(false);
        this.hintButton.SetActive(false);
        if (!this.changeFTPS)
            this.TPS_UI.SetActive(false);
        else
            this.FPS_UI.SetActive(false);
    }

    /// <summary>
    /// Toggles PostprocessStarter on the current mode's camera, then closes the menu.
    /// </summary>
    public void NightVision()
    {
        this.buttonClick_Sound.Play();
        if (!this.changeFTPS)
            this.tps_Camera.GetComponent<PostprocessStarter>().enabled = !this.tps_Camera.GetComponent<PostprocessStarter>().enabled;
        else
            this.fps_Camera.GetComponent<PostprocessStarter>().enabled = !this.fps_Camera.GetComponent<PostprocessStarter>().enabled;
        this.Back_Button_OnClick();
    }

    /// <summary>
    /// weapon is one of the lowercase keys m1911, mp5 or m200; any other value, or null, only plays
    /// the click and leaves the menu open.
    /// </summary>
    public void SelectWeapon(string weapon)
    {
        this.buttonClick_Sound.Play();
        // In third person exactly one of the first three tps_weapon_array objects is left active,
        // so the array needs at least three entries.
        if (!this.changeFTPS)
        {
            if (weapon != null)
            {
                if (!(weapon == "m1911"))
                {
                    if (!(weapon == "mp5"))
                    {
                        if (weapon == "m200")
                        {
                            this.tps_weapon_array[0].SetActive(false);
                            this.tps_weapon_array[1].SetActive(false);
                            this.tps_weapon_array[2].SetActive(true);
                            GameConstants.weaponName = "M200";
                            GameConstants.weaponIndex = 2;
                            this.Back_Button_OnClick();
                        }
                    }
                    else
                    {
                        this.tps_weapon_array[0].SetActive(false);
                        this.tps_weapon_array[1].SetActive(true);
                        this.tps_weapon_array[2].SetActive(false);
                        GameConstants.weaponName = "MP5";
                        GameConstants.weaponIndex = 1;
                        this.Back_Button_OnClick();
                    }
                }
                else
                {
                    this.tps_weapon_array[0].SetActive(true);
                    this.tps_weapon_array[1].SetActive(false);
                    this.tps_weapon_array[2].SetActive(false);
                    GameConstants.weaponName = "M1911";
                    GameConstants.weaponIndex = 0;
                    this.Back_Button_OnClick();
                }
            }
        }
        else
        {
            // In first person PlayerWeapons numbers weapons from 1, one more than the
            // GameConstants index: mp5 is index 1 and slot 2.
            if (weapon != null)
            {
                if (!(weapon == "m1911"))
                {
                    if (!(weapon == "mp5"))
                    {
                        if (weapon == "m200")
                        {
                            this.playerWeaponScript.MyCurrentWeapon(3);
                            GameConstants.weaponName = "M200";
                            GameConstants.weaponIndex = 2;
                            this.Back_Button_OnClick();
                        }
                    }
                    else
                    {
                        this.playerWeaponScript.MyCurrentWeapon(2);
                        GameConstants.weaponName = "MP5";
                        GameConstants.weaponIndex = 1;
                        this.Back_Button_OnClick();
                    }
                }
                else
                {
                    this.playerWeaponScript.MyCurrentWeapon(1);
                    GameConstants.weaponName = "M1911";
                    GameConstants.weaponIndex = 0;
                    this.Back_Button_OnClick();
                }
            }
        }
    }
}
