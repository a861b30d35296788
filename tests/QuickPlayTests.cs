/*
 * Plays the quick-play mode end to end: the settings menu in scene 3, then the match it loads,
 * with players, computer opponent, ball, goals, clock, pause and exit. StartMatch is the shared
 * way into a match. It boots into the settings scene, applies the given console commands, clicks
 * Play and waits two frames for the level. Positions and velocities are then set or read through
 * named Rigidbody2D and Transform components, and each assertion follows the frames run after a
 * move.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

public class QuickPlayTests
{
    /// <summary>Through the settings menu into the match, with these settings commands.</summary>
    static void StartMatch(params string[] settings)
    {
        Boot(3);
        Run("frames");
        foreach (var command in settings) Run(command);
        // One frame between the commands and the click lets the settings object pick up the new
        // control values before Play is pressed.
        Run("frames");
        Run("click PlayButton");
        Run("frames 2");
    }

    static Vector2 Velocity(string name) => Get<Rigidbody2D>(name).velocity;

    static RigidbodyConstraints2D Constraints(string name) => Get<Rigidbody2D>(name).constraints;

    [Fact]
    public void SettingsMenuCopiesEveryControlIntoTheSettingsObject()
    {
        Boot(3);
        foreach (var command in new[] { "set PlayersMovementSpeedSlider 3", "set PlayersJumpHeightSlider 5", "set BallMassSlider 2",
            "set BallGravityScaleSlider 0.5", "set TimeInput 30", "set MapDropdown 2", "set CharacterDropdown 4", "frames 2" })
            Run(command);
        var settings = Get<quickPlay_SettingsManager>("quickPlay_Manager");
        Assert.Equal((3f, 5f, 2f, 0.5f, 30f, 2, 4), (settings.playersMovementSpeed, settings.playersJumpHeight, settings.ballMass,
            settings.ballGravityScale, settings.timeInSeconds, settings.map, settings.character));
        Assert.Equal(("3", "0.5"), (TextOf("PlayersMovementSpeedValue"), TextOf("BallGravityScaleValue")));
        // With map 2 chosen, only MapPreview2 is found; the null-conditional names turn the absent
        // previews into nulls instead of throwing.
        Assert.Equal((null, "MapPreview2", null), (GameObject.Find("MapPreview1")?.name, GameObject.Find("MapPreview2")?.name, GameObject.Find("MapPreview3")?.name));
        Run("set MapDropdown 0");
        Run("frames");
        Assert.Null(GameObject.Find("MapPreview2"));

        // Each click flips both the two-player flag and its label, so a second click returns to
        // one player.
        Run("click TwoPlayerButton");
        Assert.Equal(("Two Player", true), (TextOf("TwoPlayerText"), settings.players2));
        Run("click TwoPlayerButton");
        Assert.Equal(("One Player", false), (TextOf("TwoPlayerText"), settings.players2));

        // Reset puts the five numeric settings back to 1, 2, 0.5, 1 and 120; map and character are
        // not checked here.
        Run("call quickplay_ResetSettings ResetSettings");
        Run("frames");
        Assert.Equal((1f, 2f, 0.5f, 1f, 120f), (settings.playersMovementSpeed, settings.playersJumpHeight, settings.ballMass,
            settings.ballGravityScale, settings.timeInSeconds));
    }

    [Fact]
    public void TimeFieldTextThatDoesNotParseKeepsTheLastTime()
    {
        Boot(3);
        var settings = Get<quickPlay_SettingsManager>("quickPlay_Manager");
        Run("set TimeInput 45");
        Run("frames");
        // Each of these texts fails to parse and must leave in place the 45 seconds set before.
        foreach (var text in new[] { "abc", "", "4 5" })
        {
            Run("set TimeInput " + text);
            Run("frames");
            Assert.Equal(45f, settings.timeInSeconds);
        }
    }

    [Fact]
    public void PlayLoadsTheMatchWithTheChosenSettings()
    {
        StartMatch("set PlayersMovementSpeedSlider 3", "set PlayersJumpHeightSlider 5", "set BallMassSlider 2",
            "set BallGravityScaleSlider 0.5", "set TimeInput 30", "set MapDropdown 3", "set CharacterDropdown 4");
        Assert.Equal("QuickPlay_Level", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("quickPlay_Manager"));
        Assert.InRange(Get<offline_Timer>("Timer").timerSec, 29.9f, 30f);
        var ball = Get<Rigidbody2D>("Ball");
        Assert.Equal((2f, 0.5f), (ball.mass, ball.gravityScale));
        var player1 = Get<quickPlay_Player1Movement>("Player1");
        var player2 = Get<quickPlay_P2orAIMovement>("Player2");
        Assert.Equal((3f, 5f, 3f, 5f), (player1.movementSpeed, player1.jumpHeight, player2.movementSpeed, player2.jumpHeight));
        Assert.Equal((null, "Map3", "Loki", null), (GameObject.Find("Map1")?.name, GameObject.Find("Map3")?.name, GameObject.Find("Loki")?.name, GameObject.Find("Ares")?.name));
    }

    [Fact]
    public void KeyboardPlayerFollowsTheBoundKeysAndJumpsOnlyFromTheGround()
    {
        // Left is first rebound to J in the controls scene, so the match must use the carried-over
        // binding rather than the default A.
        Boot(4);
        Run("call ControlChanger UpdateControls Left");
        Run("keys J");
        Run("frames");
        Run("keys");
        Run("load 3");
        Run("frames");
        Run("click PlayButton");
        Run("frames 2");
        Run("keys J");
        Run("frames");
        Assert.Equal(-1f, Velocity("Player1").x);
        Run("keys D W");
        Run("frames");
        // D with W gives a speed of 1 to the right and a jump of 2, the same values the reset test
        // restores as defaults.
        Assert.Equal(new Vector2(1, 2), Velocity("Player1"));

        Run("keys");
        // With no key held and the player lifted to y 0.5, x falls to 0 while the earlier upward 2
        // stays. The velocity is then zeroed, so W held in the air is seen to add no jump.
        Run("move Player1 -1.151 0.5");
        Run("frames");
        Assert.Equal(new Vector2(0, 2), Velocity("Player1"));
        Get<Rigidbody2D>("Player1").velocity = new Vector2(0, 0);
        Run("keys W");
        Run("frames");
        Assert.Equal(0f, Velocity("Player1").y);
    }

    [Fact]
    public void PlayerTwoFollowsTheArrowKeysInTwoPlayerMode()
    {
        // Two-player mode hands Player2 to the arrow keys: LeftArrow with UpArrow gives (-1, 2),
        // and RightArrow gives an x of 1.
        StartMatch("click TwoPlayerButton");
        Run("keys LeftArrow UpArrow");
        Run("frames");
        Assert.Equal(new Vector2(-1, 2), Velocity("Player2"));
        Run("keys RightArrow");
        Run("frames");
        Assert.Equal(1f, Velocity("Player2").x);
    }

    [Fact]
    public void BallOnAFootIsKickedBack()
    {
        StartMatch();
        // The ball comes in at (-2, -1). At either foot position its x sign is flipped and its y
        // becomes 3, so (2, 3) is sent back as (-2, 3).
        Get<Rigidbody2D>("Ball").velocity = new Vector2(-2, -1);
        Run("move Ball -1.0 -0.786");
        Run("frames");
        Assert.Equal(new Vector2(2, 3), Velocity("Ball"));
        Run("move Ball 1.0 -0.786");
        Run("frames");
        Assert.Equal(new Vector2(-2, 3), Velocity("Ball"));
    }

    [Fact]
    public void ComputerDefendsItsGoalWhenThePlayerIsNearerTheBallElseAttacksIt()
    {
        StartMatch();
        // Player1 at x 0 is nearer the ball at 0.5 than the computer at 1.9, so the computer is
        // expected to move right at 1. Once Player1 is back at -1.151 and the ball is at 1, the
        // computer is the nearer and moves left.
        Run("move Player1 0 -0.586");
        Run("move Player2 1.9 -0.586");
        Run("move Ball 0.5 0.8");
        Run("frames");
        Assert.Equal(1f, Velocity("Player2").x);
        Run("move Player1 -1.151 -0.586");
        Run("move Ball 1 0.8");
        Run("frames");
        Assert.Equal(-1f, Velocity("Player2").x);
    }

    [Fact]
    public void ComputerJumpsOnlyForABallJustAboveItWhileOnTheGround()
    {
        StartMatch();
        // A ball just above the grounded computer brings a jump of 2; a higher ball does not, and
        // neither does a low ball while the computer is lifted to y 0.5.
        Run("move Ball 0.5 -0.386");
        Run("frames");
        Assert.Equal(2f, Velocity("Player2").y);
        Get<Rigidbody2D>("Player2").velocity = new Vector2(0, 0);
        Run("move Ball 0.5 0.2");
        Run("frames");
        Assert.Equal(0f, Velocity("Player2").y);
        Run("move Player2 1.15 0.5");
        Run("move Ball 0.5 0.7");
        Run("frames");
        Assert.Equal(0f, Velocity("Player2").y);
    }

    [Fact]
    public void RightGoalScoresForPlayerOneAndLeftGoalForPlayerTwoAfterTheKickoffPause()
    {
        StartMatch();
        // Player1 is moved away first. The ball at x 2.2 then scores, after which ball and Player1
        // are set back to their kickoff spots and the ball is frozen.
        Run("move Player1 0.5 0.2");
        Run("move Ball 2.2 -0.4");
        Run("frames");
        Assert.Equal("GOAL!", TextOf("Score"));
        Assert.Equal((new Vector2(0, 0.828f), new Vector2(-1.151f, -0.586f)), (Get<Transform>("Ball").position, Get<Transform>("Player1").position));
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, Constraints("Ball"));
        // GOAL! holds for the first frame plus 99 more, and 1 : 0 shows after two further frames;
        // the left goal at -2.2 likewise shows 1 : 1 within 102 frames.
        Run("frames 99");
        Assert.Equal("GOAL!", TextOf("Score"));
        Run("frames 2");
        Assert.Equal("1 : 0", TextOf("Score"));
        Run("move Ball -2.2 -0.4");
        Run("frames 102");
        Assert.Equal("1 : 1", TextOf("Score"));
    }

    [Fact]
    public void EscapePausesAndFreezesUntilResume()
    {
        StartMatch();
        var timer = Get<offline_Timer>("Timer");
        // Pausing freezes all three bodies. Resume hides the menu, lets the clock run again, and
        // leaves the ball with no constraints and Player1 with only its rotation lock.
        float pausedAt = PauseWithEscape(() => timer.timerSec);
        Assert.Equal((RigidbodyConstraints2D.FreezeAll, RigidbodyConstraints2D.FreezeAll, RigidbodyConstraints2D.FreezeAll),
            (Constraints("Ball"), Constraints("Player1"), Constraints("Player2")));
        Run("call quickPlay_PauseMenu Resume");
        Run("frames");
        Assert.Null(GameObject.Find("PauseMenu"));
        Assert.True(timer.timerSec < pausedAt);
        Assert.Equal((RigidbodyConstraints2D.None, RigidbodyConstraints2D.FreezeRotation), (Constraints("Ball"), Constraints("Player1")));
    }

    [Fact]
    public void QuitFromThePauseMenuDropsTheSettingsSoTheNextVisitPlaysOnItsOwnTime()
    {
        // Quitting discards the settings object, so the next visit plays on the 7 seconds set
        // there, not the 30 from this match.
        StartMatch("set TimeInput 30");
        Run("call quickPlay_PauseMenu Quit");
        Run("frames");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("quickPlay_Manager"));
        foreach (var command in new[] { "load 3", "frames", "set TimeInput 7", "frames", "click PlayButton", "frames 2" })
            Run(command);
        Assert.InRange(Get<offline_Timer>("Timer").timerSec, 6.9f, 7f);
    }

    [Fact]
    public void TimeOutFinishesAndFreezesTheMatchAndSpaceExitsWithoutTheSettings()
    {
        // A one-second clock is expected to run out between the 49th and 51st frame of the match,
        // and one frame later all three bodies are frozen.
        StartMatch("set TimeInput 1");
        Run("frames 49");
        Assert.False(Get<quickPlay_OfflineLevelManager>("quickPlay_OfflineLevelManager").isFinished);
        Run("frames 2");
        Assert.True(Get<quickPlay_OfflineLevelManager>("quickPlay_OfflineLevelManager").isFinished);
        Run("frames");
        Assert.Equal((RigidbodyConstraints2D.FreezeAll, RigidbodyConstraints2D.FreezeAll, RigidbodyConstraints2D.FreezeAll),
            (Constraints("Ball"), Constraints("Player1"), Constraints("Player2")));
        Run("keys Space");
        Run("frames");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Null(GameObject.Find("quickPlay_Manager"));
    }

    [Fact]
    public void ThirdMapPaddlesBounceBetweenTheirBoundsInOppositeDirections()
    {
        StartMatch("set MapDropdown 3");
        var bottom = Get<Transform>("BottomPaddle");
        var top = Get<Transform>("TopPaddle");
        float lowest = 0, highest = 0;
        // Over 300 frames the two paddles stay mirror images, their x values summing to 0 within
        // three decimals, while the bottom paddle's lowest and highest x must land inside the
        // bounds checked below.
        for (int frame = 0; frame < 300; frame++)
        {
            Run("frames");
            Assert.Equal(0, bottom.position.x + top.position.x, 3);
            lowest = System.Math.Min(lowest, bottom.position.x);
            highest = System.Math.Max(highest, bottom.position.x);
        }
        Assert.InRange(lowest, -0.68f, -0.659f);
        Assert.InRange(highest, 0.614f, 0.635f);
    }
}
