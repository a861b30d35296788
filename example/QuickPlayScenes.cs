// Quick play: the settings menu (scene 3) and the match (scene 2).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void QuickPlayLoader()
    {
        // The settings manager goes in only as a part, not as a script, so its own public fields
        // are not wired here.
        var settings = Add<quickPlay_SettingsManager>("quickPlay_Manager");
        var updater = Add<quickPlay_LoadersTextUpdater>("quickPlay_LoadersTextUpdater");
        var reset = Add<quickplay_ResetSettings>("quickplay_ResetSettings");
        var play = Add<quickPlay_PlayButton>("quickPlay_PlayButton");
        var parts = new Dictionary<string, object>
        {
            ["settingsManager"] = settings, ["twoPlayer"] = Add<Button>("TwoPlayerButton"), ["twoPlayerTex"] = Add<Text>("TwoPlayerText"),
            ["timeInSecondsInp"] = Add<InputField>("TimeInput"), ["mapDro"] = Add<Dropdown>("MapDropdown"),
            ["characterSelectionDro"] = Add<Dropdown>("CharacterDropdown"), ["playButton"] = Add<Button>("PlayButton"),
        };
        // The sliders start where ResetSettings puts them.
        foreach (var (field, value) in new[] { ("playersMovementSpeed", 1f), ("playersJumpHeight", 2f), ("ballMass", 0.5f), ("ballGravityScale", 1f) })
        {
            // The label comes from the field name: "ballMass" gives objects "BallMassValue" and
            // "BallMassSlider" stored as parts "ballMassValueTex" and "ballMassSli".
            var label = char.ToUpper(field[0]) + field.Substring(1);
            parts[field + "ValueTex"] = Add<Text>(label + "Value");
            parts[field + "Sli"] = Add<Slider>(label + "Slider");
            ((Slider)parts[field + "Sli"]).value = value;
        }
        ((InputField)parts["timeInSecondsInp"]).text = "120";
        // The three map previews start inactive and are stored under map1 to map3.
        for (int n = 1; n <= 3; n++) parts["map" + n] = new GameObject("MapPreview" + n, false);
        Wire(parts, updater, reset, play);
    }

    static void QuickPlayLevel()
    {
        // Unlike the tournament and season matches, the sprite list here includes Ares.
        var parts = Pitch("Anubis", "Ares", "Coyote", "Dagda", "Loki", "Monkey", "Raija", "Shango");
        var scripts = new Component[]
        {
            Add<quickPlay_OfflineLevelManager>("quickPlay_OfflineLevelManager"), WithText<offline_Timer>("Timer"),
            WithText<offline_GoalScoring>("Score"), Add<quickPlay_PauseMenu>("quickPlay_PauseMenu"),
            Add<quickplay_MapSelection>("quickplay_MapSelection"), Add<quickplay_CharacterSelection>("quickplay_CharacterSelection"),
            Player<quickPlay_Player1Movement>(parts, 1), Player<quickPlay_P2orAIMovement>(parts, 2),
        };
        // These indexes follow the array order above (0 level manager, 1 timer, 6 and 7 the
        // players), so reordering the array needs these lines changed too.
        parts["levelManager"] = scripts[0];
        parts["timer"] = scripts[1];
        parts["player1Movement"] = scripts[6];
        parts["player2orAiMovement"] = scripts[7];
        // Wiring comes after the scripts are added as parts, so each script's fields can receive
        // the other scripts.
        Wire(parts, scripts);
    }
}
