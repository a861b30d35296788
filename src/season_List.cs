/*
 * Builds the season league table from the eight point totals in the global manager and places each
 * competitor's icon and score text on the numbered rows. Start chooses the path: when every total
 * is zero, UpdateTable lays out the table directly; otherwise Generate sorts the entries and
 * starts the CreateScores coroutine on generatingScores. scorelist is kept sorted from most to
 * fewest points, and season_NextMatch reads it to find the player's rank, so it must hold all
 * eight entries.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

public class season_List : MonoBehaviour 
{
    [Header("Variables")]
    public bool removingList;
    public bool creatingList;

    [Space]
    [Header("Objects")]
    public GameObject pos_1;
    public GameObject pos_2;
    public GameObject pos_3;
    public GameObject pos_4;
    public GameObject pos_5;
    public GameObject pos_6;
    public GameObject pos_7;
    public GameObject pos_8;
    public GameObject ares;
    public Text ares_Score;
    public GameObject anubis;
    public Text anubis_Score;
    public GameObject coyote;
    public Text coyote_Score;
    public GameObject dagda;
    public Text dagda_Score;
    public GameObject loki;
    public Text loki_Score;
    public GameObject monkey;
    public Text monkey_Score;
    public GameObject raija;
    public Text raija_Score;
    public GameObject shango;
    public Text shango_Score;
    public season_GlobalVariableManager globalVariableManager;
    public season_GeneratingScores generatingScores;

    /// <summary>
    /// Each season_Scores pairs a point total with a name. The names must match the comparisons in
    /// UpdateTable, and "Ares" is paired with the player's score_P1.
    /// </summary>
    public List<season_Scores> scorelist = new List<season_Scores>();

    void Start ()
    {
        globalVariableManager = GameObject.Find("season_GlobalVariableManager").GetComponent<season_GlobalVariableManager>();

        // Every total is zero until a match is settled, because each settled match adds points to
        // the player or the named bot.
        if (globalVariableManager.score_B1 == 0 && globalVariableManager.score_B2 == 0 && globalVariableManager.score_B3 == 0 &&
            globalVariableManager.score_B4 == 0 && globalVariableManager.score_B5 == 0 && globalVariableManager.score_B6 == 0 &&
            globalVariableManager.score_B7 == 0 && globalVariableManager.score_P1 == 0)
        {
            UpdateTable();
        }
        else
        {
            Generate();
        }
	}

    private void Generate()
    {
        scorelist.Add(new season_Scores(globalVariableManager.score_P1, "Ares"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B1, "Anubis"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B2, "Coyote"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B3, "Dagda"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B4, "Loki"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B5, "Monkey"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B6, "Raija"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B7, "Shango"));

        // OrderBy is stable and Reverse flips the list, so the highest score comes first and ties
        // end up in reverse insertion order. When all totals are 0 the order is Shango, Raija,
        // Monkey, Loki, Dagda, Coyote, Anubis, Ares, which puts the player eighth.
        scorelist = scorelist.OrderBy(entry => entry.score).ToList();
        scorelist.Reverse();

        // Started by name on generatingScores, so the coroutine runs on that component rather than
        // this one.
        generatingScores.StartCoroutine("CreateScores");
    }

    /// <summary>
    /// Empties and rebuilds the list, sorts it the same way as Generate, then moves each icon to
    /// the row for its rank. The removingList test stays true for the whole loop, so the loop
    /// simply clears the list.
    /// </summary>
    public void UpdateTable()
    {
        removingList = true;

        while (scorelist.Count > 0 && removingList == true)
        {
            scorelist.RemoveAt(0);
        }

        removingList = false;

        scorelist.Add(new season_Scores(globalVariableManager.score_P1, "Ares"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B1, "Anubis"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B2, "Coyote"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B3, "Dagda"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B4, "Loki"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B5, "Monkey"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B6, "Raija"));
        scorelist.Add(new season_Scores(globalVariableManager.score_B7, "Shango"));

        scorelist = scorelist.OrderBy(entry => entry.score).ToList();
        scorelist.Reverse();

        // Assumes exactly eight entries. Rank i goes to the scene object named pos_(i+1), found by
        // name rather than through the pos_ fields, with the icon 0.04 units above that row.
        // Example: if Loki has the most points, i is 0 and Loki's icon moves to pos_1.
        for (int i = 0; i < 8; i++)
        {
            if(scorelist[i].playerName == "Ares")
            {
                ares.transform.position = new Vector2(GameObject.Find("pos_" + (i+1)).GetComponent<Transform>().position.x,
                    GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.y + 0.04f);
                // The score text comes straight from the global field, not from the sorted entry.
                ares_Score.text = "" + globalVariableManager.score_P1;
            }
            if(scorelist[i].playerName == "Anubis")
            {
                anubis.transform.position = new Vector2(GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.x,
                    GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.y + 0.04f);
                anubis_Score.text = "" + globalVariableManager.score_B1;
            }
            if(scorelist[i].playerName == "Coyote")
            {
                coyote.transform.position = new Vector2(GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.x,
                    GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.y + 0.04f);
                coyote_Score.text = "" + globalVariableManager.score_B2;
            }
            if(scorelist[i].playerName == "Dagda")
            {
                dagda.transform.position = new Vector2(GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.x,
                    GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.y + 0.04f);
                dagda_Score.text = "" + globalVariableManager.score_B3;
            }
            if(scorelist[i].playerName == "Loki")
            {
                loki.transform.position = new Vector2(GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.x,
                    GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.y + 0.04f);
                loki_Score.text = "" + globalVariableManager.score_B4;
            }
            if(scorelist[i].playerName == "Monkey")
            {
                monkey.transform.position = new Vector2(GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.x,
                    GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.y + 0.04f);
                monkey_Score.text = "" + globalVariableManager.score_B5;
            }
            if(scorelist[i].playerName == "Raija")
            {
                raija.transform.position = new Vector2(GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.x,
                    GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.y + 0.04f);
                raija_Score.text = "" + globalVariableManager.score_B6;
            }
            if(scorelist[i].playerName == "Shango")
            {
                shango.transform.position = new Vector2(GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.x,
                    GameObject.Find("pos_" + (i + 1)).GetComponent<Transform>().position.y + 0.04f);
                shango_Score.text = "" + globalVariableManager.score_B7;
            }
        }
    }
}//end of class
