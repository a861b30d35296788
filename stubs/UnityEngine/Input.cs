// Stand-in for the Unity engine (not Unity itself): keys, time, randomness, Abs, logging and the old
// level loader. The host says which keys are held.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Declared without numbers, None first and Caret last, so a scan up to the count of names reaches every key.</summary>
    public enum KeyCode
    {
        None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow, DownArrow, LeftArrow, RightArrow, Space, Escape, Caret
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldLastFrame = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        /// <summary>Held last frame, not this one.</summary>
        public static bool GetKeyUp(KeyCode key) => heldLastFrame.Contains(key) && !held.Contains(key);

        /// <summary>The host: hold these keys from now on (none releases them all).</summary>
        public static void Hold(params KeyCode[] keys) => held = new HashSet<KeyCode>(keys);

        internal static void EndFrame() => heldLastFrame = new HashSet<KeyCode>(held);
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime => 0.02f * timeScale;
        /// <summary>The time at which the latest physics step began.</summary>
        public static float fixedTime;
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }
}
