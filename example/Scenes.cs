// What Unity's scene files hold: one builder a scene, registered under its build index and name.
// Each creates only the objects that the scene's scripts look up or bind, wired as the scene
// would wire them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    public static void Register()
    {
        Engine.RegisterScene(0, "MainMenu", () => { });
        Engine.RegisterScene(1, "Loader", () => Add<userSettings>("Users_Settings"));
        Engine.RegisterScene(2, "QuickPlay_Level", QuickPlayLevel);
        Engine.RegisterScene(3, "QuickPlay_Loader", QuickPlayLoader);
        Engine.RegisterScene(4, "Controls", Controls);
        Engine.RegisterScene(5, "Tournament_Level", TournamentLevel);
        Engine.RegisterScene(6, "Tournament_MainScene", TournamentMain);
        Engine.RegisterScene(7, "Tournament_Won", TournamentFinish);
        Engine.RegisterScene(8, "Season_Loader", () => Add<season_GlobalVariableManager>("season_GlobalVariableManager"));
        Engine.RegisterScene(9, "Season_MainScene", SeasonMain);
        Engine.RegisterScene(10, "Tournament_Lost", TournamentFinish);
        Engine.RegisterScene(11, "Season_Level", SeasonLevel);
    }

    static T Add<T>(string name, bool active = true, Component parent = null) where T : Component, new()
    {
        var obj = new GameObject(name, active);
        obj.transform.parent = parent?.transform;
        return obj.AddComponent<T>();
    }

    static Transform At(this Component part, float x, float y)
    {
        part.transform.position = new Vector2(x, y);
        return part.transform;
    }

    /// <summary>What the scene's inspector holds: each public field of the scripts that names a part gets it.</summary>
    static void Wire(Dictionary<string, object> parts, params Component[] scripts)
    {
        foreach (var script in scripts)
            foreach (var field in script.GetType().GetFields())
                if (parts.TryGetValue(field.Name, out var part) && field.FieldType.IsInstanceOfType(part))
                    field.SetValue(script, part);
    }

    /// <summary>
    /// The pitch of every match scene, from the scripts' own numbers: the ball at kickoff, the two
    /// players on the ground, each with a foot box in front, and a goal at each side; then the
    /// three maps, these sprites and the inactive pause menu. The parts are named as the scripts'
    /// fields name them.
    /// </summary>
    static Dictionary<string, object> Pitch(params string[] sprites)
    {
        var ground = Add<BoxCollider2D>("Ground");
        ground.At(0, -1.07f);
        ground.size = new Vector2(6, 0.5f);
        var ball = Add<Rigidbody2D>("Ball");
        var ballCol = ball.gameObject.AddComponent<CircleCollider2D>();
        ballCol.radius = 0.1f;
        var parts = new Dictionary<string, object>
        {
            ["groundCol"] = ground, ["ballRig"] = ball, ["ballCol"] = ballCol, ["ballTra"] = ball.At(0, 0.828f),
            ["leftGoalCol"] = Goal("LeftGoal", -2.2f), ["rightGoalCol"] = Goal("RightGoal", 2.2f),
        };
        parts["goalTra"] = ((Component)parts["rightGoalCol"]).transform;
        foreach (var (n, x, facing) in new[] { (1, -1.151f, 1), (2, 1.15f, -1) })
        {
            var body = Add<Rigidbody2D>("Player" + n);
            body.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.5f);
            var foot = body.gameObject.AddComponent<BoxCollider2D>();
            foot.size = new Vector2(0.1f, 0.1f);
            foot.offset = new Vector2(0.15f * facing, -0.2f);
            parts["p" + n + "Rig"] = parts["player" + n + "Rig"] = body;
            parts["p" + n + "Tra"] = body.At(x, -0.586f);
            parts["p" + n + "Gam"] = parts["player" + n] = body.gameObject;
            parts["p" + n + "Foot"] = foot;
        }
        parts["playerTra"] = parts["p1Tra"];
        Maps(parts);
        Sprites(parts, sprites);
        parts["pauseMenu"] = new GameObject("PauseMenu", false);
        return parts;
    }

    /// <summary>A script that shows itself on a Text of its own object.</summary>
    static T WithText<T>(string name) where T : Component, new() => Add<Text>(name).gameObject.AddComponent<T>();

    /// <summary>A player's script, on that player's object, with that player's foot.</summary>
    static T Player<T>(Dictionary<string, object> parts, int n) where T : Component, new()
    {
        var script = ((GameObject)parts["player" + n]).AddComponent<T>();
        Wire(new Dictionary<string, object> { ["footCol"] = parts["p" + n + "Foot"] }, script);
        return script;
    }

    static BoxCollider2D Goal(string name, float x)
    {
        var goal = Add<BoxCollider2D>(name);
        goal.At(x, -0.4f);
        goal.size = new Vector2(0.4f, 1);
        return goal;
    }

    /// <summary>Three maps, inactive; the third carries the moving platform with its two paddles.</summary>
    static void Maps(Dictionary<string, object> parts)
    {
        for (int n = 1; n <= 3; n++) parts["map" + n] = new GameObject("Map" + n, false);
        var platform = ((GameObject)parts["map3"]).AddComponent<map_PlatformMovement>();
        platform.speed = 0.01f;
        platform.bottomIsMovingRight = true;
        platform.bottomPaddelTra = Add<Rigidbody2D>("BottomPaddle", true, platform).At(0, -0.2f);
        platform.topPaddelTra = Add<Rigidbody2D>("TopPaddle", true, platform).At(0, 0.4f);
    }

    /// <summary>Rival or character sprites, inactive, named as the scripts' fields name them.</summary>
    static void Sprites(Dictionary<string, object> parts, params string[] names)
    {
        foreach (var name in names) parts[name] = new GameObject(name, false);
    }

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
