// Season: the loader (scene 8), the table with upgrades (scene 9) and the match (scene 11).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Seven rival names, Ares excluded; the tournament bracket takes them in this order as bot1 to
    /// bot7.
    /// </summary>
    static readonly string[] Rivals = { "Anubis", "Coyote", "Dagda", "Loki", "Monkey", "Raija", "Shango" };

    static void SeasonMain()
    {
        var parts = new Dictionary<string, object>();
        // The eight table positions step down by 0.2: pos_1 sits at y 0.8 and pos_8 at y -0.6.
        for (int n = 1; n <= 8; n++) parts["pos_" + n] = new GameObject("pos_" + n).transform.At(0, 1 - 0.2f * n).gameObject;
        foreach (var name in new[] { "Ares" }.Concat(Rivals))
        {
            // Part keys are lower case while object names keep their case: "Ares" gives parts
            // "ares" and "ares_Score".
            var field = name.ToLower();
            parts[field] = new GameObject(name);
            parts[field + "_Score"] = Add<Text>(name + "_Score");
        }
        var list = Add<season_List>("season_List");
        // The same list script is stored under two keys so a field with either name receives it.
        parts["listScript"] = parts["list"] = list;
        parts["generatingScores"] = Add<season_GeneratingScores>("season_GeneratingScores");
        var nextMatchButton = Add<Button>("NextMatchButton");
        parts["nextMatchButton"] = nextMatchButton;
        // The button is stored both as the Button component and as its GameObject, under two
        // different keys.
        parts["nextMatchButtonGam"] = nextMatchButton.gameObject;
        parts["finishedSeason"] = Add<Text>("FinishedSeason");
        // Each stat text is keyed by its lower-case name, for example "Loses" gives the part
        // "loses".
        foreach (var stat in new[] { "Wins", "Loses", "Shots", "Saves" }) parts[stat.ToLower()] = Add<Text>(stat);
        foreach (var button in new[] { "movementSpeed_Downgrade", "movementSpeed_Upgrade", "jumpHeight_Downgrade", "jumpHeight_Upgrade" })
            parts[button] = Add<Button>(button);
        foreach (var amount in new[] { "movementSpeedAmount", "jumpHeightAmount", "pointsLeft" }) parts[amount] = Add<Text>(amount);
        var toolTip = Add<Text>("ToolTip");
        parts["toolTipText"] = toolTip;
        // The RectTransform is a second transform component beside the object's own Transform, and
        // one object fills both toolTip and toolTipTra.
        parts["toolTip"] = parts["toolTipTra"] = toolTip.gameObject.AddComponent<RectTransform>();
        parts["toolTipScript"] = Add<season_ToolTip>("season_ToolTip");
        // The generating-scores and tooltip scripts are both parts and scripts, so they get their
        // own fields and can fill fields of the others.
        Wire(parts, list, (Component)parts["generatingScores"], Add<season_NextMatch>("season_NextMatch"), Add<season_MainStatsText>("season_MainStatsText"),
            Add<season_UpgradeManager>("season_UpgradeManager"), Add<season_UpgradesToolTip>("season_UpgradesToolTip"), (Component)parts["toolTipScript"]);
    }

    static void SeasonLevel()
    {
        // The season match uses only the rival sprites, without Ares.
        var parts = Pitch(Rivals);
        parts["finishText"] = Add<Text>("FinishText");
        // GetComponent returns the first BoxCollider2D, the 0.3 by 0.5 body box that Pitch adds
        // before the foot.
        parts["playerCol"] = ((GameObject)parts["player1"]).GetComponent<BoxCollider2D>();
        parts["aiCol"] = ((GameObject)parts["player2"]).GetComponent<BoxCollider2D>();
        // Each area is 0.8 wide around x ±1.6, covering 1.2 to 2.0, and so ends where the goal box
        // (2.0 to 2.4 around x 2.2) begins.
        parts["playerGoalAreaCol"] = Area("PlayerGoalArea", -1.6f);
        parts["aiGoalAreaCol"] = Area("AiGoalArea", 1.6f);
        var scripts = new Component[]
        {
            Add<season_LevelManager>("season_LevelManager"), WithText<season_Timer>("Timer"), WithText<season_GoalScoring>("Score"),
            Player<season_PlayerMovement>(parts, 1), Player<Season_AiMovement>(parts, 2),
            Add<season_InGameStats>("season_InGameStats"), Add<RandomMapSelector>("RandomMapSelector"),
        };
        // These indexes follow the array order above; changing that order means changing them too.
        parts["levelManager"] = scripts[0];
        parts["timer"] = scripts[1];
        parts["goalScoring"] = scripts[2];
        parts["playerMovement"] = scripts[3];
        Wire(parts, scripts);
    }

    /// <summary>The area in front of a goal, where shots and saves are counted.</summary>
    static BoxCollider2D Area(string name, float x)
    {
        var area = Add<BoxCollider2D>(name);
        area.At(x, -0.4f);
        area.size = new Vector2(0.8f, 1);
        return area;
    }
}
