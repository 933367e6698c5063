using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine and GameConstants are static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays input lines through the example's own scenes, from a fresh start, and gives back what
/// was printed.
/// </summary>
public sealed class Session
{
    readonly StringWriter log = new StringWriter();
    readonly Player player;

    public Session(string scene = "Splash", int level = 1, params (string key, int value)[] prefs)
    {
        GameConstants.isGameStart = GameConstants.isGameOver = GameConstants.isGamePause = GameConstants.isLevelComplete = false;
        GameConstants.isPlayerKilled = GameConstants.isPlayerVisible = GameConstants.isEnemyAlerted = GameConstants.isAgentKilled = false;
        GameConstants.visiable = GameConstants.goToMainMenu = false;
        GameConstants.goToHome = true;
        GameConstants.weaponIndex = 0;
        GameConstants.weaponName = "M1911";
        GameConstants.LevelNo = level;
        PlayerPrefs.DeleteAll();
        foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
        player = new Player(log);
        player.Start(scene);
    }

    public string Log => log.ToString();

    /// <summary>Plays the lines and returns what they printed.</summary>
    public string Play(params string[] lines)
    {
        int from = log.ToString().Length;
        foreach (string line in lines) player.Do(line);
        return log.ToString().Substring(from);
    }

    /// <summary>A level past its objective dialog, in third person.</summary>
    public static Session Playing(int level, params (string key, int value)[] prefs)
    {
        Session game = new Session("GamePlay", level, prefs);
        game.Play("wait 0.2", "tap GamePlayScript Ok_Button_OnClick");
        return game;
    }

    public static bool Shown(string name) => Find(name).activeInHierarchy;

    public static GameObject Find(string name) => Player.Find(name);

    public static T Get<T>() => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
}
