/*
 * Checks the scene loading at start-up: the splash hands over to the main menu after about two
 * seconds, and GamePlay loads every level from 1 to 10 with the matching level object active and
 * no exception in the log.
 */
using Xunit;
using UnityEngine;

public class StartTests
{
    [Fact]
    public void SplashLoadsTheMainMenuAfterTwoSeconds()
    {
        Session game = new Session();
        game.Play("wait 1.9");
        Assert.Equal("Splash", Engine.loadedScene);
        game.Play("wait 0.2");
        Assert.Equal("MainMenu", Engine.loadedScene);
    }

    [Fact]
    public void GamePlayLoadsAtEveryLevelWithoutAnException()
    {
        for (int level = 1; level <= 10; level++)
        {
            Session game = new Session("GamePlay", level);
            game.Play("wait 1");
            Assert.DoesNotContain("Exception", game.Log);
            Assert.Equal(level, GameConstants.LevelNo);
            Assert.True(Session.Find("Level" + level).activeSelf);
        }
    }
}
