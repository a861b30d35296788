/*
 * Shows the player's wins, losses, shots and saves from the global season manager, which Start
 * finds by name. The four labels are rewritten every frame, so changes made elsewhere appear at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public class season_MainStatsText : MonoBehaviour 
{
    [Header("Objects")]
    public Text wins;
    public Text loses;
    public Text shots;
    public Text saves;
    public season_GlobalVariableManager globalVariables;

    void Start()
    {
        globalVariables = GameObject.Find("season_GlobalVariableManager").GetComponent<season_GlobalVariableManager>();
    }

    void Update()
    {
        wins.text = "Wins = " + globalVariables.stats_Wins;
        loses.text = "Loses = " + globalVariables.stats_Loses;
        shots.text = "Shots = " + globalVariables.stats_Shots;
        saves.text = "Saves = " + globalVariables.stats_Saves;
    }
}
