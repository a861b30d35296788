// Tournament: the bracket (scene 6), the match (scene 5) and the two finish screens (7 and 10).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void TournamentMain()
    {
        var parts = new Dictionary<string, object>();
        string[] tiers = { "first", "second", "third" };
        // The number of sets halves with each tier: 4, then 2, then 1, giving 8, 4 and 2 slots, 14
        // positions in all.
        for (int tier = 0, sets = 4; tier < 3; tier++, sets /= 2)
            for (int slot = 0; slot < 2 * sets; slot++)
            {
                // Slot 5 of the first tier becomes "firstTeirSet3Player2": two slots per set,
                // numbered from 1.
                var name = $"{tiers[tier]}TeirSet{slot / 2 + 1}Player{slot % 2 + 1}";
                // Tiers sit at x -3, -1 and 1, and the spacing doubles each tier, so a later slot
                // lands midway between two earlier ones: tier 1 slot 0 at y 1.2 lies between tier
                // 0 slots at 1.4 and 1.0.
                parts[name + "Tra"] = new GameObject(name).transform.At(2 * tier - 3, 1.6f - 0.4f * (1 << tier) * (slot + 0.5f));
            }
        // The winner's place follows the last tier at x 3, centred at y 0.
        parts["winnerTra"] = new GameObject("winnerpos").transform.At(3, 0);
        parts["player1"] = new GameObject("Ares").transform;
        // bot1 to bot7 take the rivals in order, so bot1 is Anubis.
        for (int n = 1; n <= 7; n++) parts["bot" + n] = new GameObject(Rivals[n - 1]).transform;
        parts["playNextMatchButton"] = Add<Button>("playNextMatch");
        parts["title"] = Add<Text>("Title");
        Wire(parts, Add<tournament_Manager>("tournament_Manager"));
    }

    static void TournamentLevel()
    {
        var parts = Pitch(Rivals);
        parts["tieText"] = Add<Text>("TieText");
        var scripts = new Component[]
        {
            Add<tournament_LevelManager>("tournament_LevelManager"), WithText<tournament_Timer>("Timer"), WithText<tournament_GoalScoring>("Score"),
            Player<tournament_AiMovement>(parts, 2), Add<tournament_PauseMenu>("tournament_PauseMenu"), Add<RandomMapSelector>("RandomMapSelector"),
        };
        parts["levelManager"] = scripts[0];
        parts["timer"] = scripts[1];
        parts["goalScoring"] = scripts[2];
        Wire(parts, scripts);
    }

    /// <summary>Won or lost: the one button back to the main menu.</summary>
    static void TournamentFinish() => Add<Button>("Button").gameObject.AddComponent<tournament_finshscreen>();
}
