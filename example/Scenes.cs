// What Unity's scene files hold: one builder a scene, registered under its build index and name.
// Each creates only the objects that the scene's scripts look up or bind, wired as the scene
// would wire them.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, "MainMenu", () => { });
        Engine.RegisterScene(1, "Loader", () => Add<userSettings>("Users_Settings"));
        Engine.RegisterScene(4, "Controls", Controls);
    }

    static T Add<T>(string name, bool active = true) where T : Component, new() => new GameObject(name, active).AddComponent<T>();

    static void Controls()
    {
        var changer = Add<ControlChanger>("ControlChanger");
        changer.defaultJump = KeyCode.W;
        changer.defaultLeft = KeyCode.A;
        changer.defaultRight = KeyCode.D;
        changer.jumpText = Add<Text>("JumpText");
        changer.leftText = Add<Text>("LeftText");
        changer.rightText = Add<Text>("RightText");
        Add<ToMainMenu>("ToMainMenu");
    }
}
