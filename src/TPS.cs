/*
 * Controls the third-person player's HUD, stealth meter and level interactions. Trigger and
 * collision callbacks set the shared GameConstants.visiable flag, and Update turns that flag into
 * a visibility bar that rises or falls and fails the mission when it is full. The same callbacks
 * show context buttons and store the interaction target in doorObject. The public button handlers
 * depend on that target: each opens a lock or hacking UI and hides the TPS HUD, and a matching
 * completion method restores the HUD and opens or removes the target. SwitchToFPS hands control to
 * the first-person player with the same pose and weapon.
 */
using UnityEngine;
using UnityEngine.UI;

public class TPS : MonoBehaviour
{
    public WeaponSelectionScript weaponSelectionScript;
    public ButtonsHintScript buttonHint_Script;
    public PlayerWeapons playerWeaponScript;
    public GameOverScript gameOverScript;
    public GameObject fps_Player_Parent;
    public GameObject fps_Player;
    public GameObject fps_Player_camera;
    public GameObject tpsCamera;
    public GameObject tps_Player;
    public GameObject fps_UI;
    public GameObject tps_UI;
    public GameObject securityDoorHacking_UI;
    public GameObject securityHacking_UI;
    public GameObject dataTransfer_UI;
    public GameObject cameraDisable_UI;
    public GameObject fileStealing_UI;
    public GameObject crouch_Button;
    public GameObject stand_Button;
    public GameObject action_Button;
    public GameObject door_Button;
    public GameObject hackDoorButton;
    public GameObject securityHacking_Button;
    public GameObject dataTransfer_Button;
    public GameObject cameraDisable_Button;
    public GameObject fileSteal_Button;
    /// <summary>
    /// Target of the current interaction, set in OnTriggerStay: the trigger's first child for lock
    /// and hack doors, or the trigger object itself for the other terminals. The completion methods
    /// dereference it, so it must have been set before they run.
    /// </summary>
    public GameObject doorObject;
    public Image visibilityBg_Image;
    public Sprite greenBgBar_Sprite;
    public Sprite redBgBar_Sprite;
    public Image whiteProgressBar_Image;
    public Text visibilityText;
    /// <summary>
    /// Shown as the meter text only until the first Update overwrites it.
    /// </summary>
    public float visibiltyPercentage;
    /// <summary>
    /// Converts bar fill (0 to 1) into the displayed number; with 100, a fill of 0.456 shows as 45
    /// because the int cast truncates.
    /// </summary>
    public int visibiltyOffset = 100;
    public GameObject lockMainObject;
    public GameObject lockCamera;
    public GameObject lockMainCanvas;
    public LockPinScript lockPinScript;
    public DifficultyManagerScript difficultyManagerScript;
    public PinHitScript pinHitScript;
    public SecurityDoor securityDoor_Script;
    public SecurityHacking securityHacking_Script;
    public DataTransferScript dataTransfer_Script;
    public CameraDisbleScript cameraDisableScript;
    public ElevatorWorking elevatorWorking_Script;
    public StealingFile stealingFiles_Script;
    public GameObject[] Enemies;
    public AudioSource button;
    public AudioSource stayInvisible_Clip;
    public Sprite stand_Sprite;
    public Sprite sit_Sprite;
    /// <summary>
    /// Gates stayInvisible_Clip so that entering visibility zones plays it at most once per 1.5
    /// seconds.
    /// </summary>
    private bool invisibleSoundBool = true;
    private bool isStand = true;
    /// <summary>
    /// Hides every context button and minigame panel; the trigger callbacks show the buttons only
    /// while the player is in range.
    /// </summary>
    private void Start()
    {
        this.action_Button.SetActive(false);
        this.stand_Button.SetActive(false);
        this.visibilityText.text = this.visibiltyPercentage.ToString();
        this.door_Button.SetActive(false);
        this.hackDoorButton.SetActive(false);
        this.securityDoorHacking_UI.SetActive(false);
        this.securityHacking_Button.SetActive(false);
        this.securityHacking_UI.SetActive(false);
        this.dataTransfer_Button.SetActive(false);
        this.dataTransfer_UI.SetActive(false);
        this.cameraDisable_Button.SetActive(false);
        this.cameraDisable_UI.SetActive(false);
        this.fileSteal_Button.SetActive(false);
        this.fileStealing_UI.SetActive(false);
    }
    private void Update()
    {
        // The bar climbs 0.15 per second while the player is seen and drains 0.2 per second
        // otherwise, so it fills from empty in about 6.7 seconds and empties from full in 5.
        if (GameConstants.visiable)
        {
            this.whiteProgressBar_Image.fillAmount += 0.15f * Time.deltaTime;
            this.visibilityText.text = ((int) (this.whiteProgressBar_Image.fillAmount * this.visibiltyOffset)).ToString();
        }
        else
        {
            this.whiteProgressBar_Image.fillAmount -= 0.2f * Time.deltaTime;
            this.visibilityText.text = ((int) (this.whiteProgressBar_Image.fillAmount * this.visibiltyOffset)).ToString();
        }
        // Above 0.6 fill, a shown value over 60, the background switches to the red warning
        // sprite.
        if (this.whiteProgressBar_Image.fillAmount > 0.6)
            this.visibilityBg_Image.sprite = this.redBgBar_Sprite;
        else
            this.visibilityBg_Image.sprite = this.greenBgBar_Sprite;
        // Image.fillAmount is clamped to 0–1, so execution passes this point only once the bar is
        // completely full.
        if (this.whiteProgressBar_Image.fillAmount < 1.0)
            return;
        // The flags are set before MissionFailed, and the bar is reset to 0 afterwards, so the
        // next frame cannot fail the mission again; visiable false also lets the bar keep
        // draining.
        GameConstants.isGameOver = true;
        GameConstants.isPlayerVisible = true;
        GameConstants.visiable = false;
        this.gameOverScript.MissionFailed(0.3f);
        this.whiteProgressBar_Image.fillAmount = 0.0f;
    }

    /// <summary>
    /// Copies the third-person player's position and rotation to the FPS player and its camera. It
    /// sets changeFTPS on the weapon and hint scripts so their menus address the FPS HUD, then
    /// swaps the HUDs and player objects.
    /// </summary>
    public void SwitchToFPS()
    {
        this.button.Play();
        this.fps_Player.transform.position = new Vector3(this.tps_Player.transform.position.x, this.tps_Player.transform.position.y, this.tps_Player.transform.position.z);
        this.fps_Player_camera.transform.eulerAngles = new Vector3(this.tps_Player.transform.eulerAngles.x, this.tps_Player.transform.eulerAngles.y, this.tps_Player.transform.eulerAngles.z);
        this.fps_Player.transform.eulerAngles = new Vector3(this.tps_Player.transform.eulerAngles.x, this.tps_Player.transform.eulerAngles.y, this.tps_Player.transform.eulerAngles.z);
        this.weaponSelectionScript.changeFTPS = true;
        this.buttonHint_Script.changeFTPS = true;
        this.fps_UI.SetActive(true);
        this.tps_UI.SetActive(false);
        this.fps_Player_Parent.SetActive(true);
        this.tps_Player.SetActive(false);
        // MyCurrentWeapon numbers weapons from 1, so index 0 (M1911) becomes 1, matching the
        // first-person branch of SelectWeapon.
        this.playerWeaponScript.MyCurrentWeapon(GameConstants.weaponIndex + 1);
        // Carries night vision over: the FPS camera's first child takes the same
        // PostprocessStarter enabled state as the TPS camera.
        if (this.tpsCamera.GetComponent<PostprocessStarter>().enabled)
            this.fps_Player_camera.transform.GetChild(0).GetComponent<PostprocessStarter>().enabled = true;
        else
            this.fps_Player_camera.transform.GetChild(0).GetComponent<PostprocessStarter>().enabled = false;
        this.crouch_Button.SetActive(true);
    }

    /// <summary>
    /// Only swaps the crouch and stand buttons, after a 0.2 second delay, through
    /// DisableCrouchButton; StandButton_OnClick does the reverse.
    /// </summary>
    public void CrouchButton_OnClick()
    {
        this.StartCoroutine(this.DisableCrouchButton());
    }

    public void StandButton_OnClick()
    {
        this.StartCoroutine(this.EnableCrouchButton());
    }

    private System.Collections.IEnumerator DisableCrouchButton()
    {
    yield return new WaitForSeconds(0.2f);
    crouch_Button.SetActive(false);
    stand_Button.SetActive(true);
    }

    private System.Collections.IEnumerator EnableCrouchButton()
    {
    yield return new WaitForSeconds(0.2f);
    stand_Button.SetActive(false);
    crouch_Button.SetActive(true);
    }

    /// <summary>
    /// Tells each enemy to stop firing, then disables the TPCamera script and lowers the camera by
    /// 2 units; every further call lowers it another 2.
    /// </summary>
    public void StopEnemyFiring()
    {
        for (int index = 0; index < this.Enemies.Length; ++index)
        {
            // Null entries, such as destroyed guards, are skipped here and in OnTriggerEnter.
            if (this.Enemies[index] != null)
                this.Enemies[index].GetComponent<Enemy>().StopFiring();
        }
        this.tpsCamera.GetComponent<TPCamera>().enabled = false;
        this.tpsCamera.transform.position = new Vector3(this.tpsCamera.transform.position.x, this.tpsCamera.transform.position.y - 2f, this.tpsCamera.transform.position.z);
    }

    /// <summary>
    /// Re-arms the warning clip after 1.5 seconds unless the game is over by then.
    /// </summary>
    private System.Collections.IEnumerator invisibleSoundEnable_Again()
    {
    yield return new WaitForSeconds(1.5f);
    if (GameConstants.isGameOver)
        yield break;
        this.invisibleSoundBool = true;
    }

    private void OnTriggerEnter(Collider other)
    {
        // Entering a visibility zone marks the player as seen at once; OnTriggerStay keeps the
        // flag set and OnTriggerExit clears it.
        if (other.gameObject.tag == "visibilty")
        {
            GameConstants.visiable = true;
            if (this.invisibleSoundBool && !GameConstants.isGameOver)
            {
                this.stayInvisible_Clip.Play();
                this.invisibleSoundBool = false;
                this.StartCoroutine(this.invisibleSoundEnable_Again());
            }
        }
        // An enemystartfiring trigger makes every enemy listed in Enemies start firing, whichever
        // zone the trigger sits in.
        if (!(other.gameObject.tag == "enemystartfiring"))
            return;
        Debug.Log("got to fire");
        for (int index = 0; index < this.Enemies.Length; ++index)
        {
            if (this.Enemies[index] != null)
                this.Enemies[index].GetComponent<Enemy>().NowFiring();
        }
    }

    /// <summary>
    /// Runs on every physics step while the player is inside a trigger, so each branch repeats;
    /// one-shot triggers deactivate their own object after acting.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "visibilty")
        {
            // Once the level is complete, the player counts as unseen even inside a zone, so the
            // meter drains.
            if (!GameConstants.isLevelComplete)
                GameConstants.visiable = true;
            else
                GameConstants.visiable = false;
        }
        if (other.gameObject.tag == "doorcrack")
        {
            this.door_Button.SetActive(true);
            // For lock doors the target is the trigger's first child, the object OpenTheDoor
            // rotates; OpenTheDoor reaches the trigger again through its parent.
            this.doorObject = other.gameObject.transform.GetChild(0).gameObject;
        }
        // The goal triggers (prison, elevator2, level2, level3, level10) start the success
        // sequence once each, because the trigger object is then deactivated.
        if (other.gameObject.tag == "prison")
        {
            this.StartCoroutine(this.gameOverScript.Calling_MissionSuccessful());
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "doorhacking")
        {
            this.hackDoorButton.SetActive(true);
            this.doorObject = other.gameObject.transform.GetChild(0).gameObject;
        }
        if (other.gameObject.tag == "securityhacking")
        {
            this.securityHacking_Button.SetActive(true);
            this.doorObject = other.gameObject;
        }
        if (other.gameObject.tag == "datatransfering")
        {
            this.dataTransfer_Button.SetActive(true);
            this.doorObject = other.gameObject;
        }
        if (other.gameObject.tag == "cameradisable")
        {
            this.cameraDisable_Button.SetActive(true);
            this.doorObject = other.gameObject;
        }
        if (other.gameObject.tag == "elevator")
        {
            // Starts the elevator and deactivates the trigger so this branch runs only once.
            this.elevatorWorking_Script.StartElevatorWorking();
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "elevator2")
        {
            this.StartCoroutine(this.gameOverScript.Calling_MissionSuccessful());
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "filesteal")
        {
            this.fileSteal_Button.SetActive(true);
            this.doorObject = other.gameObject;
        }
        // Any traversal trigger shows the shared action button, and OnTriggerExit hides it again.
        if (other.gameObject.tag == "JumpOver")
            this.action_Button.SetActive(true);
        else if (other.gameObject.tag == "ClimbUp")
            this.action_Button.SetActive(true);
        else if (other.gameObject.tag == "StepUp")
            this.action_Button.SetActive(true);
        if (other.gameObject.tag == "level2")
        {
            this.StartCoroutine(this.gameOverScript.Calling_MissionSuccessful());
            other.gameObject.SetActive(false);
        }
        if (other.gameObject.tag == "level3")
        {
            this.StartCoroutine(this.gameOverScript.Calling_MissionSuccessful());
            other.gameObject.SetActive(false);
        }
        if (!(other.gameObject.tag == "level10"))
            return;
        this.StartCoroutine(this.gameOverScript.Calling_MissionSuccessful());
        other.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the button of the zone being left. doorObject is cleared only on doorcrack and
    /// datatransfering exits; a cameradisable exit sets it to the object being left, and the other
    /// exits leave it unchanged.
    /// </summary>
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "visibilty")
            GameConstants.visiable = false;
        if (other.gameObject.tag == "doorcrack")
        {
            this.door_Button.SetActive(false);
            this.doorObject = null;
        }
        if (other.gameObject.tag == "doorhacking")
            this.hackDoorButton.SetActive(false);
        if (other.gameObject.tag == "securityhacking")
            this.securityHacking_Button.SetActive(false);
        if (other.gameObject.tag == "datatransfering")
        {
            this.dataTransfer_Button.SetActive(false);
            this.doorObject = null;
        }
        if (other.gameObject.tag == "cameradisable")
        {
            this.cameraDisable_Button.SetActive(false);
            this.doorObject = other.gameObject;
        }
        if (other.gameObject.tag == "filesteal")
            this.fileSteal_Button.SetActive(false);
        if (other.gameObject.tag == "JumpOver")
            this.action_Button.SetActive(false);
        else if (other.gameObject.tag == "ClimbUp")
            this.action_Button.SetActive(false);
        else if (other.gameObject.tag == "StepUp")
            this.action_Button.SetActive(false);
    }

    /// <summary>
    /// Ladder entry points are solid colliders, so the action button follows collision contact
    /// instead of triggers.
    /// </summary>
    private void OnCollisionStay(Collision other)
    {
        if (other.gameObject.tag == "EnterLadderBottom")
            this.action_Button.SetActive(true);
        else if (other.gameObject.tag == "EnterLadderTop")
            this.action_Button.SetActive(true);
    }

    private void OnCollisionExit(Collision other)
    {
        if (other.gameObject.tag == "EnterLadderBottom")
            this.action_Button.SetActive(false);
        else if (other.gameObject.tag == "EnterLadderTop")
            this.action_Button.SetActive(false);
    }

    /// <summary>
    /// Starts the lock minigame by showing the lock object, its camera and canvas, and hiding the
    /// TPS camera, HUD, weapon selection and hint buttons. OpenTheDoor ends it on success and
    /// LockBackButton on cancel.
    /// </summary>
    public void UnlockTheDoor()
    {
        this.button.Play();
        this.lockMainObject.SetActive(true);
        this.lockCamera.SetActive(true);
        this.lockMainCanvas.SetActive(true);
        this.tps_UI.SetActive(false);
        this.tpsCamera.SetActive(false);
        this.weaponSelectionScript.weaponSelection_Button.SetActive(false);
        this.buttonHint_Script.hintButton.SetActive(false);
    }

    /// <summary>
    /// Restores the third-person view after the lock is solved. It disables the trigger's
    /// BoxCollider so the prompt stops appearing, hides the trigger's second child and swings
    /// doorObject over 5 seconds with iTween. It requires doorObject from a doorcrack trigger whose
    /// parent has a DoorCracking component.
    /// </summary>
    public void OpenTheDoor()
    {
        this.lockCamera.SetActive(false);
        this.lockMainCanvas.SetActive(false);
        this.tps_UI.SetActive(true);
        this.tpsCamera.SetActive(true);
        this.door_Button.SetActive(false);
        this.doorObject.transform.parent.GetComponent<BoxCollider>().enabled = false;
        this.doorObject.transform.parent.GetChild(1).gameObject.SetActive(false);
        this.weaponSelectionScript.weaponSelection_Button.SetActive(true);
        this.buttonHint_Script.hintButton.SetActive(true);
        // DoorType.Z turns the door -90 degrees about y; starting from y = 180, the target is 90.
        if (this.doorObject.transform.parent.GetComponent<DoorCracking>().doorType == DoorCracking.DoorType.Z)
            iTween.RotateTo(this.doorObject, iTween.Hash("y", this.doorObject.transform.eulerAngles.y - 90f, "time", 5));
        // For DoorType.x the door turns 80 degrees the other way about y.
        if (this.doorObject.transform.parent.GetComponent<DoorCracking>().doorType == DoorCracking.DoorType.x)
            iTween.RotateTo(this.doorObject, iTween.Hash("y", this.doorObject.transform.eulerAngles.y + 80f, "time", 5));
        // lockMainObject stays active until AfterDoorOpen hides it after its reset.
        this.StartCoroutine(this.AfterDoorOpen());
    }

    /// <summary>
    /// Cancels the lock, restores the third-person view and resets the pins, but leaves
    /// lockMainObject active, unlike a successful open.
    /// </summary>
    public void LockBackButton()
    {
        this.button.Play();
        this.lockCamera.SetActive(false);
        this.lockMainCanvas.SetActive(false);
        this.tps_UI.SetActive(true);
        this.tpsCamera.SetActive(true);
        this.lockPinScript.RestPinsPosition();
        this.weaponSelectionScript.weaponSelection_Button.SetActive(true);
        this.buttonHint_Script.hintButton.SetActive(true);
    }

    /// <summary>
    /// Resets the lock minigame to its starting state after a 2 second delay, so the next door
    /// starts fresh with new bad pins at the lock's difficulty. The lock object is hidden 0.3
    /// seconds later.
    /// </summary>
    private System.Collections.IEnumerator AfterDoorOpen()
    {
    yield return new WaitForSeconds(2f);
    lockPinScript.RestPinsPosition();
    lockPinScript.boltAnim.enabled = false;
    lockPinScript.boltAnim.gameObject.transform.localPosition = new Vector3(0f, 0f, 0f);
    pinHitScript.gameObject.SetActive(true);
    pinHitScript.isUseable = true;
    pinHitScript.anim.enabled = true;
    difficultyManagerScript.SetDifficulty("Newbie");
    yield return new WaitForSeconds(0.3f);
    lockMainObject.SetActive(false);
    }

    /// <summary>
    /// Opens the security door hacking panel and hands control to SecurityDoor_Hacking;
    /// DoorIsHacked closes the panel afterwards.
    /// </summary>
    public void HackingScurityDoor()
    {
        this.button.Play();
        this.securityDoorHacking_UI.SetActive(true);
        this.tps_UI.SetActive(false);
        this.weaponSelectionScript.weaponSelection_Button.SetActive(false);
        this.buttonHint_Script.hintButton.SetActive(false);
        this.securityDoor_Script.SecurityDoor_Hacking();
    }

    /// <summary>
    /// Restores the HUD, hides the hack button, disables the trigger's BoxCollider, hides its
    /// second child and rotates doorObject by -70 degrees about y over 5 seconds.
    /// </summary>
    public void DoorIsHacked()
    {
        this.tps_UI.SetActive(true);
        this.weaponSelectionScript.weaponSelection_Button.SetActive(true);
        this.buttonHint_Script.hintButton.SetActive(true);
        this.securityDoorHacking_UI.SetActive(false);
        this.hackDoorButton.SetActive(false);
        this.doorObject.transform.parent.GetComponent<BoxCollider>().enabled = false;
        this.doorObject.transform.parent.GetChild(1).gameObject.SetActive(false);
        this.weaponSelectionScript.weaponSelection_Button.SetActive(true);
        this.buttonHint_Script.hintButton.SetActive(true);
        iTween.RotateTo(this.doorObject, iTween.Hash("y", this.doorObject.transform.eulerAngles.y - 70f, "time", 5));
    }

    /// <summary>
    /// Opens the security hacking panel and starts SecurityHacking. The data transfer, camera
    /// disabling and file stealing handlers below follow the same pattern, each with its own panel
    /// and script.
    /// </summary>
    public void SecurityHacking_Button_OnClick()
    {
        this.button.Play();
        this.securityHacking_Button.SetActive(false);
        this.securityHacking_UI.SetActive(true);
        this.tps_UI.SetActive(false);
        this.weaponSelectionScript.weaponSelection_Button.SetActive(false);
        this.buttonHint_Script.hintButton.SetActive(false);
        this.securityHacking_Script.StartSecuritHacking();
    }

    /// <summary>
    /// Ends the level. isLevelComplete keeps visiable false in OnTriggerStay, and isGameOver stops
    /// the warning clip. The terminal held in doorObject is deactivated before the success sequence
    /// starts, so it cannot be used again. The three completion methods below do the same for their
    /// own UI.
    /// </summary>
    public void SecurityIsHacked_Completly()
    {
        GameConstants.isLevelComplete = true;
        GameConstants.isGameOver = true;
        this.securityHacking_UI.SetActive(false);
        this.tps_UI.SetActive(true);
        this.doorObject.SetActive(false);
        this.securityHacking_Button.SetActive(false);
        this.StartCoroutine(this.gameOverScript.Calling_MissionSuccessful());
    }

    public void DataTransfer_Button_OnClick()
    {
        this.button.Play();
        this.dataTransfer_Button.SetActive(false);
        this.dataTransfer_UI.SetActive(true);
        this.tps_UI.SetActive(false);
        this.weaponSelectionScript.weaponSelection_Button.SetActive(false);
        this.buttonHint_Script.hintButton.SetActive(false);
        this.dataTransfer_Script.StartDataTransfering();
    }

    public void DataTransfered_Completly()
    {
        GameConstants.isLevelComplete = true;
        GameConstants.isGameOver = true;
        this.dataTransfer_UI.SetActive(false);
        this.tps_UI.SetActive(true);
        this.doorObject.SetActive(false);
        this.dataTransfer_Button.SetActive(false);
        this.StartCoroutine(this.gameOverScript.Calling_MissionSuccessful());
    }

    public void CameraDisabling_Button_OnClick()
    {
        this.button.Play();
        this.cameraDisable_Button.SetActive(false);
        this.cameraDisable_UI.SetActive(true);
        this.tps_UI.SetActive(false);
        this.weaponSelectionScript.weaponSelection_Button.SetActive(false);
        this.buttonHint_Script.hintButton.SetActive(false);
        this.cameraDisableScript.StartCameraDisabling();
    }

    public void CameraDisabled_Completly()
    {
        GameConstants.isLevelComplete = true;
        GameConstants.isGameOver = true;
        this.cameraDisable_UI.SetActive(false);
        this.tps_UI.SetActive(true);
        this.doorObject.SetActive(false);
        this.cameraDisable_Button.SetActive(false);
        this.StartCoroutine(this.gameOverScript.Calling_MissionSuccessful());
    }

    public void FileStealing_Button_OnClick()
    {
        this.button.Play();
        this.fileSteal_Button.SetActive(false);
        this.fileStealing_UI.SetActive(true);
        this.tps_UI.SetActive(false);
        this.weaponSelectionScript.weaponSelection_Button.SetActive(false);
        this.buttonHint_Script.hintButton.SetActive(false);
        this.stealingFiles_Script.StartFilesStealing();
    }

    public void fileStolen_Completly()
    {
        GameConstants.isLevelComplete = true;
        GameConstants.isGameOver = true;
        this.fileStealing_UI.SetActive(false);
        this.tps_UI.SetActive(true);
        this.doorObject.SetActive(false);
        this.fileSteal_Button.SetActive(false);
        this.StartCoroutine(this.gameOverScript.Calling_MissionSuccessful());
    }
}
