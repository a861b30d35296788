// Drives the example's scenes through the stand-in's frames, as the example does. The engine is
// global state, so tests run one at a time and each starts from a clean engine.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    /// <summary>A clean engine that has booted through the loader into the main menu, then loaded scene N.</summary>
    public static void Boot(int scene)
    {
        Host.Start(1);
        Engine.Frames(1);
        if (scene != 0) Run("load " + scene);
    }

    public static string Run(string command)
    {
        string state = Host.Run(command);
        Assert.DoesNotContain("error:", state);
        Assert.Empty(Engine.Errors);
        return state;
    }

    /// <summary>Escape pauses the match: the pause menu shows and the clock stands still. Returns where it stands.</summary>
    public static float PauseWithEscape(System.Func<float> clock)
    {
        Run("keys Escape");
        Run("frames");
        Run("keys");
        float pausedAt = clock();
        Run("frames 3");
        Assert.Equal(pausedAt, clock());
        Assert.NotNull(GameObject.Find("PauseMenu"));
        return pausedAt;
    }

    public static T Get<T>(string name) where T : class => GameObject.Find(name).GetComponent<T>();

    public static string TextOf(string name) => Get<UnityEngine.UI.Text>(name).text;
}
