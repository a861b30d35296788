/*
 * Checks the key bindings and the settings object that carries them between scenes, driving every
 * case through Game's console commands. Each test boots a fresh engine, then issues frames, held
 * keys and method calls in order and reads the results back through named objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game;

public class ControlsTests
{
    [Fact]
    public void StartKeepsUserSettingsWithDefaultBindingsAndOpensMainMenu()
    {
        Host.Start(1);
        Run("frames 2");
        var settings = Get<userSettings>("Users_Settings");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal((KeyCode.W, KeyCode.A, KeyCode.D), (settings.kcJump, settings.kcLeft, settings.kcRight));
        // Reloading scene 1 and then the main menu must still leave exactly one Users_Settings
        // object, so the carried-over settings object is not duplicated.
        Run("load 1");
        Run("frames 2");
        Run("load 0");
        Assert.Single(Engine.Objects, o => o.name == "Users_Settings");
    }

    [Fact]
    public void RebindingTakesTheNextHeldKeyAndDefaultsBringBackWAD()
    {
        Boot(4);
        Run("frames");
        Assert.Equal("Jump = W", TextOf("JumpText"));
        foreach (var (action, key) in new[] { ("Jump", "Space"), ("Left", "B"), ("Right", "RightArrow") })
        {
            // Each pass starts a search, gives it a frame, holds one key for two frames and
            // releases it before the next action is searched.
            Run("call ControlChanger UpdateControls " + action);
            Run("frames");
            Run("keys " + key);
            Run("frames 2");
            Run("keys");
        }
        Assert.Equal(("Jump = Space", "Left = B", "Right = RightArrow"), (TextOf("JumpText"), TextOf("LeftText"), TextOf("RightText")));
        Run("call ControlChanger DefaultControls");
        Run("frames");
        Assert.Equal(("Jump = W", "Left = A", "Right = D"), (TextOf("JumpText"), TextOf("LeftText"), TextOf("RightText")));
    }

    [Fact]
    public void OnlyTheSearchedActionTakesTheKeyAndCaretNeverEndsASearch()
    {
        Boot(4);
        Run("call ControlChanger UpdateControls Left");
        // Caret is held for three frames while Left is searched, and the search is expected to be
        // still open afterwards.
        Run("keys Caret");
        Run("frames 3");
        Assert.True(Get<ControlChanger>("ControlChanger").searchingLeft);
        Run("keys Q");
        Run("frames");
        var settings = Get<userSettings>("Users_Settings");
        Assert.Equal((KeyCode.W, KeyCode.Q, KeyCode.D), (settings.kcJump, settings.kcLeft, settings.kcRight));
        Assert.False(Get<ControlChanger>("ControlChanger").searchingLeft);
    }

    [Fact]
    public void ToMainMenuLoadsSceneZeroAndKeepsUserSettings()
    {
        Boot(4);
        Run("call ToMainMenu ToMainMenuVoid");
        Run("frames");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("Users_Settings"));
    }
}
