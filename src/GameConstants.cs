/*
 * Static flags and selections shared by all scripts, such as the current level, the chosen weapon
 * and the game over state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameConstants : MonoBehaviour {
	
	public static bool isGameStart,isGameOver,isGamePause,isLevelComplete;
	
	public static bool isPlayerKilled,isPlayerVisible,isEnemyAlerted,isAgentKilled;

    public static int LevelNo = 1;

	public static int weaponIndex=0;

	public static string weaponName="M1911";
		
	public static bool visiable;

	public static bool goToHome=true;

	public static bool goToMainMenu=false;
}
