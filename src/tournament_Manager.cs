/*
 * Keeps an eight-player knockout bracket alive across scene loads and moves player markers along
 * it as results come in. A single instance survives through the static isCreated flag and
 * DontDestroyOnLoad, and Start lays out the first round. In the bracket scene, a non-zero
 * last-game score makes Update start FindObjects once, which re-binds all scene references by
 * object name. UpdaingScore then writes the last result into the first empty tier and calls
 * RegenScores, which rolls random results for the bot-versus-bot matches. Update re-rolls ties,
 * marks tiers complete, moves winners' markers and shows a message when the player is out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tournament_Manager : MonoBehaviour
{
    // Start is called before the first frame update

    [Header("Variables")]
    static public bool isCreated = false;

    public bool firstTeirCompleted;
    public bool secondTeirCompleted;
    public bool thirdTeirCompleted;
    public bool finalGame;
    public bool hasLost;

    /// <summary>
    /// Latch so that FindObjects starts only once per visit to the bracket scene. Update sets it
    /// when a result is pending and clears it while Tournament_Level is active.
    /// </summary>
    public bool trigger1;

    /// <summary>
    /// Stays false until FindObjects has re-bound the references for the current scene. Most of the
    /// bracket checks in Update wait on it.
    /// </summary>
    public bool findingObjectsComplete;
    public bool finishedRegeningFirstTeir;
    public bool finishedRegeningSecondTeir;

    /// <summary>
    /// Score pairs per tier and set. A 0 : 0 pair means the match has no result yet, and
    /// UpdaingScore and the second-tier checks rely on that.
    /// </summary>
    public int firstTeirSet1Player1Score;
    public int firstTeirSet1Player2Score;
    public int firstTeirSet2Player1Score;
    public int firstTeirSet2Player2Score;
    public int firstTeirSet3Player1Score;
    public int firstTeirSet3Player2Score;
    public int firstTeirSet4Player1Score;
    public int firstTeirSet4Player2Score;
    public int secondTeirSet1Player1Score;
    public int secondTeirSet1Player2Score;
    public int secondTeirSet2Player1Score;
    public int secondTeirSet2Player2Score;
    public int thirdTeirSet1Player1Score;
    public int thirdTeirSet1Player2Score;
    /// <summary>
    /// Result of the match just played. Non-zero values start the refresh in Update, and
    /// UpdaingScore copies them into a tier and then resets both to 0.
    /// </summary>
    public int lastGamePlayer1Score;
    public int lastGamePlayer2Score;

    [Header("Objects")]
    public Transform firstTeirSet1Player1Tra;
    public Transform firstTeirSet1Player2Tra;
    public Transform firstTeirSet2Player1Tra;
    public Transform firstTeirSet2Player2Tra;
    public Transform firstTeirSet3Player1Tra;
    public Transform firstTeirSet3Player2Tra;
    public Transform firstTeirSet4Player1Tra;
    public Transform firstTeirSet4Player2Tra;
    public Transform secondTeirSet1Player1Tra;
    public Transform secondTeirSet1Player2Tra;
    public Transform secondTeirSet2Player1Tra;
    public Transform secondTeirSet2Player2Tra;
    public Transform thirdTeirSet1Player1Tra;
    public Transform thirdTeirSet1Player2Tra;
    public Transform winnerTra;
    public Transform player1;
    public Transform bot1;
    public Transform bot2;
    public Transform bot3;
    public Transform bot4;
    public Transform bot5;
    public Transform bot6;
    public Transform bot7;

    public Button playNextMatchButton;
    public Text title;

    public string against = "Anubis";

    void Start()
    {
        Scene scene = SceneManager.GetActiveScene();

        // Only the bracket scene is set up here; the Tournament_Level branch does nothing.
        if (scene.name == "Tournament_MainScene")
        {
            if (!isCreated)
            {
                // The first instance persists across scene loads. Any later copy, brought in by
                // reloading this scene, destroys itself so the bracket state stays in one object.
                DontDestroyOnLoad(transform.gameObject);
                isCreated = true;
            }
            else
            {
                // Destroy is deferred to the end of the frame, so the rest of Start still runs on
                // this copy.
                Destroy(transform.gameObject);
            }

            // && binds tighter than ||, so this reads as "player-one score is zero, or player-two
            // score is zero while the first tier is unfinished". On a fresh start both are 0, so
            // the eight markers go to the first-tier slots, with the player facing bot1 in set 1.
            if (lastGamePlayer1Score == 0 || lastGamePlayer2Score == 0 && !firstTeirCompleted)
            {
                //Adds racket to first player in the first set in the first teir
                player1.position = new Vector2(
                    firstTeirSet1Player1Tra.position.x,
                    firstTeirSet1Player1Tra.position.y
                );
                //Adds racket to second player in the first set in the first teir
                bot1.position = new Vector2(
                    firstTeirSet1Player2Tra.position.x,
                    firstTeirSet1Player2Tra.position.y
                );
                //Adds racket to first player in the second set in the first teir
                bot2.position = new Vector2(
                    firstTeirSet2Player1Tra.position.x,
                    firstTeirSet2Player1Tra.position.y
                );
                //Adds racket to second player in the second set in the first teir
                bot3.position = new Vector2(
                    firstTeirSet2Player2Tra.position.x,
                    firstTeirSet2Player2Tra.position.y
                );
                //Adds racket to first player in the third set in the first teir
                bot4.position = new Vector2(
                    firstTeirSet3Player1Tra.position.x,
                    firstTeirSet3Player1Tra.position.y
                );
                //Adds racket to second player in the third set in the first teir
                bot5.position = new Vector2(
                    firstTeirSet3Player2Tra.position.x,
                    firstTeirSet3Player2Tra.position.y
                );
                //Adds racket to first player in the fourth set in the first teir
                bot6.position = new Vector2(
                    firstTeirSet4Player1Tra.position.x,
                    firstTeirSet4Player1Tra.position.y
                );
                //Adds racket to second player in the fourth set in the first teir
                bot7.position = new Vector2(
                    firstTeirSet4Player2Tra.position.x,
                    firstTeirSet4Player2Tra.position.y
                );
            }
        }
        else if (scene.name == "Tournament_Level")
        {
        }
    }


    // Update is called once per frame
    void Update()
    {
        Scene scene = SceneManager.GetActiveScene();

        // Back in the main menu, the static flag is cleared before the object destroys itself, so
        // the next tournament can create a new persistent manager.
        if (scene.name == "MainMenu")
        {
            isCreated = false;
            Destroy(transform.gameObject);
        }

        if (scene.name == "Tournament_MainScene")
        {
            // A pending result such as 5 : 3 starts FindObjects once. findingObjectsComplete is
            // cleared first, so the checks below stay off until the references point at the
            // reloaded scene.
            if (!trigger1 && (lastGamePlayer1Score != 0 || lastGamePlayer2Score != 0))
            {
                trigger1 = true;
                findingObjectsComplete = false;
                StartCoroutine("FindObjects");
            }

            /* First Teir */
            if (firstTeirSet2Player1Score == firstTeirSet2Player2Score && findingObjectsComplete)
            {
                // A tie in any first-tier bot match re-rolls scores. RegenScores rolls all six
                // values each time, so this repeats frame after frame until sets 2, 3 and 4 all
                // differ. Only then does the last branch mark the tier complete.
                Debug.Log("First Teir Set 2 scores where the same, regening");
                RegenScores();
            }
            else if (firstTeirSet3Player1Score == firstTeirSet3Player2Score && findingObjectsComplete)
            {
                Debug.Log("First Teir Set 3 scores where the same, regening");
                RegenScores();
            }
            else if (firstTeirSet4Player1Score == firstTeirSet4Player2Score && findingObjectsComplete)
            {
                Debug.Log("First Teir Set 4 scores where the same, regening");
                RegenScores();
            }
            else if(findingObjectsComplete)
            {
                Debug.Log("First Teir Completed");
                // Setting finishedRegeningFirstTeir also switches RegenScores over to second-tier
                // rolls.
                firstTeirCompleted = true;
                finishedRegeningFirstTeir = true;
            }

            // Runs every frame while the second tier is open and moves each first-tier winner to
            // its second-tier slot. Winners of sets 1 and 2 meet in second-tier set 1, and winners
            // of sets 3 and 4 meet in set 2.
            if (firstTeirCompleted && findingObjectsComplete && !secondTeirCompleted)
            {
                Debug.Log("Generating and moving players");

                //Winner of first set player1
                if (firstTeirSet1Player1Score > firstTeirSet1Player2Score)
                {
                    player1.position = new Vector2(
                        secondTeirSet1Player1Tra.position.x,
                        secondTeirSet1Player1Tra.position.y
                    );
                }
                else if (firstTeirSet1Player2Score > firstTeirSet1Player1Score)
                {
                    bot1.position = new Vector2(
                        secondTeirSet1Player1Tra.position.x,
                        secondTeirSet1Player1Tra.position.y
                    );

                    // Losing first-tier set 1 knocks the player out; only the player's own matches
                    // set hasLost.
                    hasLost = true;
                }

                //Winner of first set player2
                if (firstTeirSet2Player1Score > firstTeirSet2Player2Score)
                {
                    bot2.position = new Vector2(
                        secondTeirSet1Player2Tra.position.x,
                        secondTeirSet1Player2Tra.position.y
                    );

                }
                else if (firstTeirSet2Player2Score > firstTeirSet2Player1Score)
                {
                    bot3.position = new Vector2(
                        secondTeirSet1Player2Tra.position.x,
                        secondTeirSet1Player2Tra.position.y
                    );
                }


                ////Winner of second teir player1
                if (firstTeirSet3Player1Score > firstTeirSet3Player2Score)
                {
                    bot4.position = new Vector2(
                        secondTeirSet2Player1Tra.position.x,
                        secondTeirSet2Player1Tra.position.y
                    );
                }
                else if (firstTeirSet3Player2Score > firstTeirSet3Player1Score)
                {
                    bot5.position = new Vector2(
                        secondTeirSet2Player1Tra.position.x,
                        secondTeirSet2Player1Tra.position.y
                    );
                }


                //Winner of second teir player2
                if (firstTeirSet4Player1Score > firstTeirSet4Player2Score)
                {
                    bot6.position = new Vector2(
                        secondTeirSet2Player2Tra.position.x,
                        secondTeirSet2Player2Tra.position.y
                    );
                }
                else if (firstTeirSet4Player2Score > firstTeirSet4Player1Score)
                {
                    bot7.position = new Vector2(
                        secondTeirSet2Player2Tra.position.x,
                        secondTeirSet2Player2Tra.position.y
                    );
                }
            }


            /* Second Teir */
            if (secondTeirSet2Player1Score == secondTeirSet2Player2Score && secondTeirSet2Player1Score != 0 && secondTeirSet2Player2Score != 0)
            {
                // A tie in the second-tier bot match is re-rolled. The non-zero checks skip the 0
                // : 0 state that holds until RegenScores fills this match after the second game.
                RegenScores();
            }
            else if (lastGamePlayer1Score == 0 && lastGamePlayer2Score == 0 && findingObjectsComplete && secondTeirSet2Player1Score != 0 && secondTeirSet2Player2Score != 0)
            {
                // Completion waits until UpdaingScore has used up the last result (both last-game
                // scores back at 0) and the bot match holds non-equal, non-zero scores.
                Debug.Log("Scores are not equal, second teir is completed");
                finishedRegeningSecondTeir = true;
                secondTeirCompleted = true;
            }
            if (secondTeirCompleted && !thirdTeirCompleted && findingObjectsComplete)
            {
                // Winning second-tier set 1 moves the player to the final slot and sets finalGame;
                // losing it sets hasLost.
                if (secondTeirSet1Player1Score > secondTeirSet1Player2Score)
                {
                    player1.position = new Vector2(
                        thirdTeirSet1Player1Tra.position.x,
                        thirdTeirSet1Player1Tra.position.y
                    );

                    finalGame = true;
                }
                else if (secondTeirSet1Player2Score > secondTeirSet1Player1Score)
                {
                    hasLost = true;
                }

                // The winner of second-tier set 2 is one of two bots, so the first-tier set 3
                // result (player-one side) or set 4 result (player-two side) tells which marker
                // goes to the final's second slot. For example, set 2 at 2 : 4 with first-tier set
                // 4 at 1 : 3 moves bot7.
                if (secondTeirSet2Player1Score > secondTeirSet2Player2Score)
                {
                    if (firstTeirSet3Player1Score > firstTeirSet3Player2Score)
                    {
                        bot4.position = new Vector2(
                            thirdTeirSet1Player2Tra.position.x,
                            thirdTeirSet1Player2Tra.position.y
                        );
                    }
                    else
                    {
                        bot5.position = new Vector2(
                            thirdTeirSet1Player2Tra.position.x,
                            thirdTeirSet1Player2Tra.position.y
                        );
                    }
                }
                else if (secondTeirSet2Player2Score > secondTeirSet2Player1Score)
                {
                    if (firstTeirSet4Player1Score > firstTeirSet4Player2Score)
                    {
                        bot6.position = new Vector2(
                            thirdTeirSet1Player2Tra.position.x,
                            thirdTeirSet1Player2Tra.position.y
                        );
                    }
                    else
                    {
                        bot7.position = new Vector2(
                            thirdTeirSet1Player2Tra.position.x,
                            thirdTeirSet1Player2Tra.position.y
                        );
                    }
                }
            }


            /* OnScreen Messages */
            if (hasLost)
            {
                // The button is found by name and hidden while it can still be found. Once it is
                // inactive, GameObject.Find no longer returns it, so later frames skip the
                // SetActive call.
                GameObject playNextMatch = GameObject.Find("playNextMatch");
                if (playNextMatch != null)
                {
                    playNextMatch.SetActive(false);
                }

                title.text = "Your out the tournament.";
            }
        }

        if (scene.name == "Tournament_Level")
        {
            // Clearing the latch while a match scene is active lets the next return to the bracket
            // run FindObjects again.
            if (trigger1)
            {
                trigger1 = false;
            }
        }
    }

    /// <summary>
    /// Coroutine started from Update. The one-second wait keeps findingObjectsComplete false for
    /// that second, and the method ends by setting it and applying the pending result.
    /// </summary>
    IEnumerator FindObjects()
    {
        yield return new WaitForSeconds(1);

        Debug.Log("Finding Objects");


        /* Transforms */
        firstTeirSet1Player1Tra = GameObject.Find("firstTeirSet1Player1").GetComponent<Transform>();
        // Each GameObject.Find needs an active object with exactly this name in the loaded scene.
        // If one is missing, Find returns null, the GetComponent call throws, and
        // findingObjectsComplete stays false.
        firstTeirSet1Player2Tra = GameObject.Find("firstTeirSet1Player2").GetComponent<Transform>();
        firstTeirSet2Player1Tra = GameObject.Find("firstTeirSet2Player1").GetComponent<Transform>();
        firstTeirSet2Player2Tra = GameObject.Find("firstTeirSet2Player2").GetComponent<Transform>();
        firstTeirSet3Player1Tra = GameObject.Find("firstTeirSet3Player1").GetComponent<Transform>();
        firstTeirSet3Player2Tra = GameObject.Find("firstTeirSet3Player2").GetComponent<Transform>();
        firstTeirSet4Player1Tra = GameObject.Find("firstTeirSet4Player1").GetComponent<Transform>();
        firstTeirSet4Player2Tra = GameObject.Find("firstTeirSet4Player2").GetComponent<Transform>();
        secondTeirSet1Player1Tra = GameObject.Find("secondTeirSet1Player1").GetComponent<Transform>();
        secondTeirSet1Player2Tra = GameObject.Find("secondTeirSet1Player2").GetComponent<Transform>();
        secondTeirSet2Player1Tra = GameObject.Find("secondTeirSet2Player1").GetComponent<Transform>();
        secondTeirSet2Player2Tra = GameObject.Find("secondTeirSet2Player2").GetComponent<Transform>();
        thirdTeirSet1Player1Tra = GameObject.Find("thirdTeirSet1Player1").GetComponent<Transform>();
        thirdTeirSet1Player2Tra = GameObject.Find("thirdTeirSet1Player2").GetComponent<Transform>();
        winnerTra = GameObject.Find("winnerpos").GetComponent<Transform>();

        /* Players */
        player1 = GameObject.Find("Ares").GetComponent<Transform>();
        // The player and bot markers are found the same way by name, and bot1 to bot7 keep the
        // same bracket roles as in Start.
        bot1 = GameObject.Find("Anubis").GetComponent<Transform>();
        bot2 = GameObject.Find("Coyote").GetComponent<Transform>();
        bot3 = GameObject.Find("Dagda").GetComponent<Transform>();
        bot4 = GameObject.Find("Loki").GetComponent<Transform>();
        bot5 = GameObject.Find("Monkey").GetComponent<Transform>();
        bot6 = GameObject.Find("Raija").GetComponent<Transform>();
        bot7 = GameObject.Find("Shango").GetComponent<Transform>();

        // The next-match button is bound only while the player is still in; after a loss, Update
        // hides it instead.
        if (!hasLost)
        {
            playNextMatchButton = GameObject.Find("playNextMatch").GetComponent<Button>();

            playNextMatchButton.onClick.AddListener(NextMatch);
        }

        title = GameObject.Find("Title").GetComponent<Text>();

        findingObjectsComplete = true;

        UpdaingScore();
    }

    /// <summary>
    /// Copies the pending result into the earliest tier whose first set is still 0 : 0, guarded by
    /// the earlier tier's completion flags, then clears the pending result. For example, with
    /// first-tier set 1 at 0 : 0, a 5 : 2 result is stored there and the first-tier bot matches are
    /// rolled.
    /// </summary>
    void UpdaingScore()
    {
        Debug.Log("Updating the scores from the last game");

        if (lastGamePlayer1Score != 0 || lastGamePlayer2Score != 0)
        {
            if (firstTeirSet1Player1Score == 0 && firstTeirSet1Player2Score == 0)
            {
                Debug.Log("The first game was just plaied, updating first teir");

                firstTeirSet1Player1Score = lastGamePlayer1Score;
                firstTeirSet1Player2Score = lastGamePlayer2Score;

                Debug.Log(firstTeirSet1Player1Score + " = " + lastGamePlayer1Score);
                Debug.Log(firstTeirSet1Player2Score + " = " + lastGamePlayer2Score);

                RegenScores();

                lastGamePlayer1Score = 0;
                lastGamePlayer2Score = 0;
            }
            else if (secondTeirSet1Player1Score == 0 && secondTeirSet1Player2Score == 0 && firstTeirCompleted && finishedRegeningFirstTeir)
            {
                // Storing the second result needs the first tier settled, so RegenScores takes its
                // second branch and rolls second-tier set 2.
                Debug.Log("The second game was just plaied, updating second teir");

                secondTeirSet1Player1Score = lastGamePlayer1Score;
                secondTeirSet1Player2Score = lastGamePlayer2Score;

                RegenScores();

                lastGamePlayer1Score = 0;
                lastGamePlayer2Score = 0;
            }
            else if (thirdTeirSet1Player1Score == 0 && thirdTeirSet1Player2Score == 0 && secondTeirCompleted)
            {
                Debug.Log("The last game was just plaied, updating last teir");

                // The final's result is stored with no roll following, since no bot match remains.
                thirdTeirSet1Player1Score = lastGamePlayer1Score;
                thirdTeirSet1Player2Score = lastGamePlayer2Score;

                lastGamePlayer1Score = 0;
                lastGamePlayer2Score = 0;
            }
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so every roll is 1 to 4. Which
    /// matches get rolled depends on the regen flags.
    /// </summary>
    void RegenScores()
    {
        Debug.Log("RegenScores was called");
        if (findingObjectsComplete && !finishedRegeningFirstTeir)
        {
            // Before the first tier is settled, all three first-tier bot matches are rolled
            // together (for example 3 : 1, 2 : 2, 4 : 1), and Update calls this again while any
            // pair is tied.
            firstTeirSet2Player1Score = Random.Range(1, 5);
            firstTeirSet2Player2Score = Random.Range(1, 5);
            firstTeirSet3Player1Score = Random.Range(1, 5);
            firstTeirSet3Player2Score = Random.Range(1, 5);
            firstTeirSet4Player1Score = Random.Range(1, 5);
            firstTeirSet4Player2Score = Random.Range(1, 5);
        }
        else if (!finishedRegeningSecondTeir && !thirdTeirCompleted)
        {
            // After the first tier is settled and until the second is, only the second-tier bot
            // match is rolled.
            secondTeirSet2Player1Score = Random.Range(1, 5);
            secondTeirSet2Player2Score = Random.Range(1, 5);
        }
    }

    public void NextMatch()
    {
        // Loads the scene at build index 5; it is reached through the listener bound in
        // FindObjects.
        SceneManager.LoadScene(5);
    }
}
