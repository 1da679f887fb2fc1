/*
 * Replays the menu scenes through clicks, waits and held keys, and proves each scene change by
 * finding an object named for the scene now loaded. Clicked buttons are expected to start their
 * sound at once and to switch scenes only after a short delay, so the isPlaying checks come before
 * the 0.3 second waits. An empty Engine.Reported shows that no exception was logged along the way.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FlowTests
{
    [Fact]
    public void IntroOpensTheMainMenuAfterSixSeconds()
    {
        // 5.9 seconds falls just short of the six second switch, and the next 0.2 seconds crosses
        // it.
        Game.Play("Intro", "wait 5.9");
        Assert.NotNull(GameObject.Find("Intro"));
        Game.Do("wait 0.2");
        Assert.NotNull(GameObject.Find("MainMenu"));
    }

    [Fact]
    public void MainMenuButtonsClickAndLoadTheirScenes()
    {
        // The score is set to 7 as a marker, so later steps can check that it survives the menu
        // visits and is then cleared.
        Game.Play("MainMenu", "wait 0.1", "set GameData GameDataScript gameScore 7", "call MainMenu LoadOptions");
        Assert.True(Game.Get<AudioSource>("MainMenu").isPlaying);
        Game.Do("wait 0.3");
        Assert.NotNull(GameObject.Find("Back"));
        Game.Do("call Back ReturnToMenu", "wait 0.3", "call MainMenu HowToPlay", "wait 0.3");
        Assert.NotNull(GameObject.Find("Tester"));
        Game.Do("call Hints ReturnToMenu", "wait 0.3");
        // A second visit keeps the one GameData, and only a level clears its score.
        GameObject gameData = Assert.Single(Engine.Objects, o => o.name == "GameData");
        Assert.Equal(7, gameData.GetComponent<GameDataScript>().gameScore);
        Game.Do("call MainMenu LoadMainLevel", "wait 0.3");
        Assert.Equal(0, gameData.GetComponent<GameDataScript>().gameScore);
        Assert.NotNull(GameObject.Find("GameManager"));
        Game.Do("load MainMenu", "call MainMenu QuitGame", "wait 0.3");
        Assert.True(Engine.QuitRequested);
        Assert.Empty(Engine.Reported);
    }

    [Fact]
    public void HintsReturnToTheMainMenuWithAClick()
    {
        Game.Play("HowToPlayScene", "call Hints ReturnToMenu");
        Assert.True(Game.Get<AudioSource>("Hints").isPlaying);
        Game.Do("wait 0.3");
        Assert.NotNull(GameObject.Find("MainMenu"));
    }

    [Fact]
    public void GameDataCarriesTheScoreFromTheLevelToTheEndMenu()
    {
        Game.Play("MainMenu", "wait 0.1", "call MainMenu LoadMainLevel", "wait 0.3",
            "call GameManager NodeUnlocked 2", "call GameManager EndGame", "wait 0.1");
        // Two attempts score 300 in the level, and the end menu shows that same value, so the
        // score crossed the scene change through GameData.
        Assert.Equal("Score: 300", Game.Text("ScoreText"));
    }

    [Fact]
    public void EndMenuButtonsClickAndLoadTheirScenes()
    {
        Game.Play("MainMenu", "wait 0.1", "load EndMenu", "wait 0.1", "call EndMenu Credits");
        Assert.True(Game.Get<AudioSource>("EndMenu").isPlaying);
        Game.Do("wait 0.3");
        Assert.NotNull(GameObject.Find("Credits"));
        // The end menu's LoadMainLevel leads to the main menu scene, as the assertion expects.
        Game.Do("load EndMenu", "wait 0.1", "call EndMenu LoadMainLevel", "wait 0.3");
        Assert.NotNull(GameObject.Find("MainMenu"));
        Game.Do("load EndMenu", "call EndMenu QuitGame", "wait 0.3");
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void CreditsReturnToTheEndMenuAfterThirteenSeconds()
    {
        Game.Play("MainMenu", "wait 0.1", "load CreditsScene", "wait 12.9");
        Assert.Null(GameObject.Find("EndMenu"));
        Game.Do("wait 0.2");
        // No level was played in this run, so the end menu reached from the credits shows a score
        // of 0.
        Assert.Equal("Score: 0", Game.Text("ScoreText"));
        Assert.Empty(Engine.Reported);
    }

    [Fact]
    public void ReturnSetsTheCharactersAnimationFlags()
    {
        Game.Play("Intro", "hold Return", "wait 0.1");
        Animator animator = Game.Get<Animator>("Character");
        Assert.True(animator.GetBool("ReturnBool"));
        Assert.True(animator.GetBool("isWaving"));
        Game.Do("release Return", "wait 0.02");
        Assert.False(animator.GetBool("ReturnBool"));
        Assert.True(animator.GetBool("isWaving"));
    }

    [Fact]
    public void PlayButtonBreathesWhileHoveredAndShrinksBackAfter()
    {
        Game.Play("MainMenu", "wait 0.02", "call PlayButton OnHover", "wait 0.6");
        Transform button = GameObject.Find("PlayButton").transform;
        Assert.True(button.localScale.x >= 1.5f);
        Game.Do("wait 1");
        Assert.True(button.localScale.x < 1.5f);
        // Breathing on would have it at its largest again by now.
        Game.Do("call PlayButton OnHoverExit", "wait 5");
        // The third argument has xUnit round both values to one decimal place before comparing
        // them.
        Assert.Equal(1, button.localScale.x, 1);
        // Leaving while it grows shrinks it back; coming back breathes once, at the one rate.
        Game.Do("call PlayButton OnHover", "wait 0.2", "call PlayButton OnHoverExit", "wait 0.5");
        Assert.Equal(1, button.localScale.x, 1);
        Game.Do("call PlayButton OnHover", "wait 0.2", "call PlayButton OnHoverExit", "call PlayButton OnHover", "wait 0.2");
        Assert.Equal(1.4, button.localScale.x, 1);
    }
}
