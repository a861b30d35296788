/*
 * Simulates one round of the other pairings: CreateScores waits a second, walks the first eight
 * entries of listScript.scorelist, skips the name in nextMatch and "Ares", and seats the following
 * names into six empty slots forming three pairings. It rolls a score of 0 to 9 for each slot and
 * starts UpdatePoints, which after another second adds points to counters on the
 * season_GlobalVariableManager object, three for a win and one each for a draw, then asks
 * listScript to rebuild its table. nextMatch is refreshed every frame from that manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class season_GeneratingScores : MonoBehaviour
{
    [Header("Variables")]

    public string match1Player1;
    public string match1Player2;

    public string match2Player1;
    public string match2Player2;

    public string match3Player1;
    public string match3Player2;

    public string test;

    /// <summary>
    /// Each score is compared with its partner's in UpdatePoints to decide win, loss or draw for
    /// that pairing.
    /// </summary>
    public int match1Player1Score;
    public int match1Player2Score;

    public int match2Player1Score;
    public int match2Player2Score;

    public int match3Player1Score;
    public int match3Player2Score;

    /// <summary>
    /// Copy of the manager's nextMatch kept current by Update; the entry with this name is left out
    /// of the pairings.
    /// </summary>
    public string nextMatch;

    [Space]
    [Header("Objects")]
    public season_List listScript;

    public season_GlobalVariableManager globalVariableManager;

    void Start()
    {
        // An object named exactly season_GlobalVariableManager must exist; if Find returns null,
        // GetComponent throws and the field stays null, so every later use of the manager throws
        // too.
        globalVariableManager = GameObject.Find("season_GlobalVariableManager").GetComponent<season_GlobalVariableManager>();
    }

    void Update()
    {
        // Copied each frame so that CreateScores, which reads nextMatch only after its wait, sees
        // the value as of the latest frame.
        nextMatch = globalVariableManager.nextMatch;
    }

    /// <summary>
    /// An iterator method, so it must be started with StartCoroutine; calling it as a plain method
    /// only builds the iterator and runs none of the body, leaving slots, scores and points
    /// unchanged.
    /// </summary>
    public IEnumerator CreateScores()
    {
        Debug.Log("Creating Scores");

        yield return new WaitForSeconds(1.0f);

        int i = 0;

        // Reads indexes 0 to 7, so listScript.scorelist must hold at least eight entries, or the
        // index past its end throws.
        while (i < 8)
        {
            // Example: entries Anubis, Ares, Coyote, Dagda, Loki, Monkey, Raija, Shango with
            // nextMatch Loki leave Anubis against Coyote, Dagda against Monkey and Raija against
            // Shango. If nextMatch is "Ares" or unlisted, seven names pass and the seventh finds
            // no slot.
            if (listScript.scorelist[i].playerName != nextMatch)
            {
                if (listScript.scorelist[i].playerName != "Ares")
                {
                    Debug.Log("Loop " + listScript.scorelist[i].playerName);

                    // Each name goes into the first slot still empty, so slots fill strictly in
                    // order; once all six hold names, later names fall through every branch and
                    // are dropped.
                    if (match1Player1 == string.Empty)
                    {
                        match1Player1 = listScript.scorelist[i].playerName;

                        Debug.Log("Match 1 Player 1 " + listScript.scorelist[i].playerName);
                    }
                    else if (match1Player2 == string.Empty)
                    {
                        match1Player2 = listScript.scorelist[i].playerName;

                        Debug.Log("Match 1 Player 2 " + listScript.scorelist[i].playerName);
                    }
                    else if (match2Player1 == string.Empty)
                    {
                        match2Player1 = listScript.scorelist[i].playerName;

                        Debug.Log("Match 2 Player 1 " + listScript.scorelist[i].playerName);
                    }
                    else if (match2Player2 == string.Empty)
                    {
                        match2Player2 = listScript.scorelist[i].playerName;

                        Debug.Log("Match 2 Player 2 " + listScript.scorelist[i].playerName);
                    }
                    else if (match3Player1 == string.Empty)
                    {
                        match3Player1 = listScript.scorelist[i].playerName;

                        Debug.Log("Match 3 Player 1 " + listScript.scorelist[i].playerName);
                    }
                    else if (match3Player2 == string.Empty)
                    {
                        match3Player2 = listScript.scorelist[i].playerName;

                        Debug.Log("Match 3 Player 2 " + listScript.scorelist[i].playerName);
                    }
                }
            }

            i++;
        }

        // With int arguments Random.Range excludes the upper bound, so each score is 0 to 9; a
        // pair comes out equal, and so a draw, one time in ten.
        match1Player1Score = Random.Range(0, 10);
        match1Player2Score = Random.Range(0, 10);

        match2Player1Score = Random.Range(0, 10);
        match2Player2Score = Random.Range(0, 10);

        match3Player1Score = Random.Range(0, 10);
        match3Player2Score = Random.Range(0, 10);

        // Starting by name means this string must match the method name exactly; a rename that
        // misses it gives no compile-time error and no points are awarded. CreateScores ends right
        // after this call while UpdatePoints runs on.
        StartCoroutine("UpdatePoints");
    }

    /// <summary>
    /// Points arrive about two seconds after CreateScores starts, one second from each wait. Names
    /// map to counters as Anubis to score_B1, Coyote to score_B2, Dagda to score_B3, Loki to
    /// score_B4, Monkey to score_B5, Raija to score_B6 and Shango to score_B7; any other name,
    /// including "Ares" or an empty slot, changes no counter.
    /// </summary>
    IEnumerator UpdatePoints()
    {
        yield return new WaitForSeconds(1.0f);

        #region Match 1
        // Player 1 won. Example: scores 7 and 2 with match1Player1 Dagda add 3 to score_B3; scores
        // 2 and 7 skip this branch and credit player 2 instead.
        if (match1Player1Score > match1Player2Score)
        {
            if(match1Player1 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 3;
            }
            else if (match1Player1 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 3;
            }
            else if (match1Player1 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 3;
            }
            else if (match1Player1 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 3;
            }
            else if (match1Player1 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 3;
            }
            else if (match1Player1 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 3;
            }
            else if (match1Player1 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 3;
            }
        }
        else if (match1Player1Score < match1Player2Score)
        {
            // Reached only when player 2 scored more; only a listed name gains the 3 points.
            if (match1Player2 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 3;
            }
            else if (match1Player2 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 3;
            }
            else if (match1Player2 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 3;
            }
            else if (match1Player2 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 3;
            }
            else if (match1Player2 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 3;
            }
            else if (match1Player2 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 3;
            }
            else if (match1Player2 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 3;
            }
        }
        else if(match1Player1Score == match1Player2Score)
        {
            // Equal scores, the only case left: player 2 is credited first, then player 1 below,
            // each with 1 point. If both slots hold the same listed name, that counter gains 2.
            if (match1Player2 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 1;
            }
            else if (match1Player2 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 1;
            }
            else if (match1Player2 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 1;
            }
            else if (match1Player2 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 1;
            }
            else if (match1Player2 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 1;
            }
            else if (match1Player2 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 1;
            }
            else if (match1Player2 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 1;
            }

            // Player 1's draw point; the two chains are separate, so an unlisted name on one side
            // does not stop the other side's point.
            if (match1Player1 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 1;
            }
            else if (match1Player1 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 1;
            }
            else if (match1Player1 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 1;
            }
            else if (match1Player1 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 1;
            }
            else if (match1Player1 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 1;
            }
            else if (match1Player1 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 1;
            }
            else if (match1Player1 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 1;
            }
        }
        #endregion

        #region Match 2
        // Second pairing, same rules. Example: 9 against 4 with match2Player1 Coyote adds 3 to
        // score_B2 and nothing to the other side.
        if (match2Player1Score > match2Player2Score)
        {
            if (match2Player1 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 3;
            }
            else if (match2Player1 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 3;
            }
            else if (match2Player1 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 3;
            }
            else if (match2Player1 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 3;
            }
            else if (match2Player1 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 3;
            }
            else if (match2Player1 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 3;
            }
            else if (match2Player1 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 3;
            }
        }
        else if (match2Player1Score < match2Player2Score)
        {
            // Player 2 won the second pairing; a loser's counter is never touched.
            if (match2Player2 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 3;
            }
            else if (match2Player2 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 3;
            }
            else if (match2Player2 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 3;
            }
            else if (match2Player2 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 3;
            }
            else if (match2Player2 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 3;
            }
            else if (match2Player2 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 3;
            }
            else if (match2Player2 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 3;
            }
        }
        else if (match2Player1Score == match2Player2Score)
        {
            // Draw in the second pairing. Example: 0 and 0 with Raija as player 2 and Monkey as
            // player 1 adds 1 to score_B6 here and then 1 to score_B5.
            if (match2Player2 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 1;
            }
            else if (match2Player2 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 1;
            }
            else if (match2Player2 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 1;
            }
            else if (match2Player2 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 1;
            }
            else if (match2Player2 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 1;
            }
            else if (match2Player2 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 1;
            }
            else if (match2Player2 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 1;
            }

            // Player 1's draw point for the second pairing, applied after player 2's.
            if (match2Player1 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 1;
            }
            else if (match2Player1 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 1;
            }
            else if (match2Player1 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 1;
            }
            else if (match2Player1 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 1;
            }
            else if (match2Player1 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 1;
            }
            else if (match2Player1 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 1;
            }
            else if (match2Player1 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 1;
            }
        }
        #endregion

        #region Match 3
        // Third pairing. Example: 3 against 9 fails this test and passes the next, so only
        // match3Player2 can gain 3.
        if (match3Player1Score > match3Player2Score)
        {
            if (match3Player1 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 3;
            }
            else if (match3Player1 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 3;
            }
            else if (match3Player1 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 3;
            }
            else if (match3Player1 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 3;
            }
            else if (match3Player1 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 3;
            }
            else if (match3Player1 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 3;
            }
            else if (match3Player1 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 3;
            }
        }
        else if (match3Player1Score < match3Player2Score)
        {
            // Player 2 won the third pairing; an empty slot here adds nothing.
            if (match3Player2 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 3;
            }
            else if (match3Player2 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 3;
            }
            else if (match3Player2 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 3;
            }
            else if (match3Player2 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 3;
            }
            else if (match3Player2 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 3;
            }
            else if (match3Player2 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 3;
            }
            else if (match3Player2 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 3;
            }
        }
        else if (match3Player1Score == match3Player2Score)
        {
            // Draw in the third pairing: 1 point each, player 2 first.
            if (match3Player2 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 1;
            }
            else if (match3Player2 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 1;
            }
            else if (match3Player2 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 1;
            }
            else if (match3Player2 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 1;
            }
            else if (match3Player2 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 1;
            }
            else if (match3Player2 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 1;
            }
            else if (match3Player2 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 1;
            }

            // Player 1's draw point for the third pairing.
            if (match3Player1 == "Anubis")
            {
                globalVariableManager.score_B1 = globalVariableManager.score_B1 + 1;
            }
            else if (match3Player1 == "Coyote")
            {
                globalVariableManager.score_B2 = globalVariableManager.score_B2 + 1;
            }
            else if (match3Player1 == "Dagda")
            {
                globalVariableManager.score_B3 = globalVariableManager.score_B3 + 1;
            }
            else if (match3Player1 == "Loki")
            {
                globalVariableManager.score_B4 = globalVariableManager.score_B4 + 1;
            }
            else if (match3Player1 == "Monkey")
            {
                globalVariableManager.score_B5 = globalVariableManager.score_B5 + 1;
            }
            else if (match3Player1 == "Raija")
            {
                globalVariableManager.score_B6 = globalVariableManager.score_B6 + 1;
            }
            else if (match3Player1 == "Shango")
            {
                globalVariableManager.score_B7 = globalVariableManager.score_B7 + 1;
            }
        }
        #endregion

        // Called only after all three pairings have added their points, so the table is refreshed
        // once with the whole round's changes.
        listScript.UpdateTable();
    }
}
