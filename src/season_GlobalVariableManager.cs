/*
 * Holds the season state that outlives single scenes: league points for the player and seven bots,
 * upgrade multipliers, career stats and which bots have been faced. The other season scripts find
 * it with GameObject.Find by the exact name season_GlobalVariableManager and read or write its
 * public fields directly. It removes itself once the MainMenu scene is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class season_GlobalVariableManager : MonoBehaviour 
{
    [Header("Scores of Bots and Player")]
    public int score_P1;
    public int score_B1;
    public int score_B2;
    public int score_B3;
    public int score_B4;
    public int score_B5;
    public int score_B6;
    public int score_B7;

    [Header("Position")]
    [Space]
    public int pos_P1;
    public int pos_B1;
    public int pos_B2;
    public int pos_B3;
    public int pos_B4;
    public int pos_B5;
    public int pos_B6;
    public int pos_B7;

    [Header("Upgrades Values")]
    [Space]
    public float current_MovementSpeed = 1f;
    public float current_JumpHeight = 1f;
    public float max_MovementSpeed = 1f;
    public float max_JumpHeight = 1f;
    public int upgrade_PointsLeft;

    [Space]
    [Header("Players Stats")]
    public int stats_Wins;
    public int stats_Loses;
    public int stats_Shots;
    public int stats_Saves;

    [Header("Bots Played Against")]
    [Space]
    public string nextMatch;
    public bool played_Anubis;
    public bool played_Coyote;
    public bool played_Dagda;
    public bool played_Loki;
    public bool played_Monkey;
    public bool played_Raija;
    public bool played_Shango;
    public bool isFinishedSeason;

    void Start()
    {
        // Only an instance started in the Season_Loader scene is kept across scene loads, and it
        // then goes straight on to scene 9.
        if (SceneManager.GetActiveScene().name == "Season_Loader")
        {
            DontDestroyOnLoad(this.gameObject);
            SceneManager.LoadScene(9);
        }
    }

    void Update()
    {
        if (SceneManager.GetActiveScene().name == "MainMenu")
        {
            Destroy(this.gameObject);
        }
    }
}
