/*
 * Runs one season match: it applies the upgrade multipliers at start, shows the opponent named in
 * the global nextMatch and handles the Escape pause menu. When the timer reaches zero it settles
 * the result into the global season state and waits for Space to load scene 9. Update calls
 * AddScore every frame after time runs out, and trigger1 makes sure the result is applied only
 * once. isPaused is shared with season_GoalScoring, which sets it during a goal, and with
 * season_Timer, which stops counting while it is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class season_LevelManager : MonoBehaviour 
{
    [Header("Variables")]
    public bool isFinished;
    public bool isPaused;
    /// <summary>
    /// Never cleared here, so AddScore applies a result at most once per loaded match.
    /// </summary>
    public bool trigger1;

    [Header("Objects")]
    [Space]
    public season_GlobalVariableManager globalVariableManager;
    public GameObject Anubis, Coyote, Dagda, Loki, Monkey, Raija, Shango, pauseMenu;
    public season_Timer timer;
    public Rigidbody2D player1Rig, player2Rig, ballRig;
    public season_GoalScoring goalScoring;
    public Text finishText;
    public season_PlayerMovement playerMovement;

    void Start()
    {
        globalVariableManager = GameObject.Find("season_GlobalVariableManager").GetComponent<season_GlobalVariableManager>();

        // Scales the scene's base values by the upgrade multipliers: the default 1f leaves them
        // unchanged, and 1.2f turns a base speed of 5 into 6.
        playerMovement.movementSpeed *= globalVariableManager.current_MovementSpeed;
        playerMovement.jumpHeight *= globalVariableManager.current_JumpHeight;
    }

	// Update is called once per frame

	void Update () 
    {
        //CHECK WHO TO SPAWN
        //=========================
        if(globalVariableManager.nextMatch == "Anubis")
        {
            // Runs every frame, so the chosen opponent stays active; a nextMatch value not in this
            // chain activates no opponent.
            Anubis.SetActive(true);
        }
        else if(globalVariableManager.nextMatch == "Coyote")
        {
            Coyote.SetActive(true);
        }
        else if(globalVariableManager.nextMatch == "Dagda")
        {
            Dagda.SetActive(true);
        }
        else if(globalVariableManager.nextMatch == "Loki")
        {
            Loki.SetActive(true);
        }
        else if(globalVariableManager.nextMatch == "Monkey")
        {
            Monkey.SetActive(true);
        }
        else if(globalVariableManager.nextMatch == "Raija")
        {
            Raija.SetActive(true);
        }
        else if(globalVariableManager.nextMatch == "Shango")
        {
            Shango.SetActive(true);
        }


        //CHECK IF PAUSED
        //==========================
        if (isPaused == false)
        {
            // The menu opens only when not already paused, so Escape does nothing during the goal
            // pause. Setting timeScale to 0 freezes physics and scaled time until ResumeVoid.
            if (Input.GetKey(KeyCode.Escape))
            {
                isPaused = true;
                pauseMenu.SetActive(true);
                Time.timeScale = 0;
            }
        }

        // Once time is up this block runs every frame. timeScale 0 stops play while the finish
        // text waits for Space, and Space restores timeScale before loading scene 9 so the next
        // scene is not frozen.
        if (timer.timerSec <= 0)
        {
            AddScore();
            Time.timeScale = 0;

            if(Input.GetKey(KeyCode.Space))
            {
                Time.timeScale = 1;
                SceneManager.LoadScene(9);
            }
        }
	}

    /// <summary>
    /// Called from the pause menu; undoes exactly what the Escape branch set.
    /// </summary>
    public void ResumeVoid()
    {
        isPaused = false;
        pauseMenu.SetActive(false);
        Time.timeScale = 1;
    }

    /// <summary>
    /// Forfeits the match: at 0 against 999, AddScore takes the loss branch, giving the bot 3
    /// points, adding a loss and 0 upgrade points, and marking the bot as played. If time had
    /// already run out, trigger1 turns this call into a no-op and the earlier result stands.
    /// </summary>
    public void QuitVoid()
    {
        goalScoring.player1Score = 0;
        goalScoring.player2Score = 999;

        AddScore();

        Time.timeScale = 1;
        SceneManager.LoadScene(9);
    }

    /// <summary>
    /// A win gives the player 3 points, a draw 1 each to the player and the bot, and a loss 3 to
    /// the bot. Every branch marks the bot named in nextMatch as played, so season_NextMatch moves
    /// on. Bot points go to score_B1 to B7 in the order Anubis, Coyote, Dagda, Loki, Monkey, Raija,
    /// Shango.
    /// </summary>
    private void AddScore()
    {
        if (trigger1 == false)
        {
            trigger1 = true;

            if (goalScoring.player1Score > goalScoring.player2Score)
            {
                finishText.text = "You Won! Press Space to Continue";
                globalVariableManager.stats_Wins++;
                globalVariableManager.score_P1 += 3;

                if (globalVariableManager.nextMatch == "Anubis")
                {
                    globalVariableManager.played_Anubis = true;
                }
                else if (globalVariableManager.nextMatch == "Coyote")
                {
                    globalVariableManager.played_Coyote = true;
                }
                else if (globalVariableManager.nextMatch == "Dagda")
                {
                    globalVariableManager.played_Dagda = true;
                }
                else if (globalVariableManager.nextMatch == "Loki")
                {
                    globalVariableManager.played_Loki = true;
                }
                else if (globalVariableManager.nextMatch == "Monkey")
                {
                    globalVariableManager.played_Monkey = true;
                }
                else if (globalVariableManager.nextMatch == "Raija")
                {
                    globalVariableManager.played_Raija = true;
                }
                else if (globalVariableManager.nextMatch == "Shango")
                {
                    globalVariableManager.played_Shango = true;
                }
            }
            else if (goalScoring.player1Score == goalScoring.player2Score)
            {
                finishText.text = "It was a draw. Pres Space to Continue";
                globalVariableManager.score_P1++;

                if (globalVariableManager.nextMatch == "Anubis")
                {
                    globalVariableManager.score_B1++;
                    globalVariableManager.played_Anubis = true;
                }
                else if (globalVariableManager.nextMatch == "Coyote")
                {
                    globalVariableManager.score_B2++;
                    globalVariableManager.played_Coyote = true;
                }
                else if (globalVariableManager.nextMatch == "Dagda")
                {
                    globalVariableManager.score_B3++;
                    globalVariableManager.played_Dagda = true;
                }
                else if (globalVariableManager.nextMatch == "Loki")
                {
                    globalVariableManager.score_B4++;
                    globalVariableManager.played_Loki = true;
                }
                else if (globalVariableManager.nextMatch == "Monkey")
                {
                    globalVariableManager.score_B5++;
                    globalVariableManager.played_Monkey = true;
                }
                else if (globalVariableManager.nextMatch == "Raija")
                {
                    globalVariableManager.score_B6++;
                    globalVariableManager.played_Raija = true;
                }
                else if (globalVariableManager.nextMatch == "Shango")
                {
                    globalVariableManager.score_B7++;
                    globalVariableManager.played_Shango = true;
                }
            }
            else if (goalScoring.player1Score < goalScoring.player2Score)
            {
                finishText.text = "You Lost. Press Space to Continue";
                globalVariableManager.stats_Loses++;

                if (globalVariableManager.nextMatch == "Anubis")
                {
                    globalVariableManager.score_B1 += 3;
                    globalVariableManager.played_Anubis = true;
                }
                else if (globalVariableManager.nextMatch == "Coyote")
                {
                    globalVariableManager.score_B2 += 3;
                    globalVariableManager.played_Coyote = true;
                }
                else if (globalVariableManager.nextMatch == "Dagda")
                {
                    globalVariableManager.score_B3 += 3;
                    globalVariableManager.played_Dagda = true;
                }
                else if (globalVariableManager.nextMatch == "Loki")
                {
                    globalVariableManager.score_B4 += 3;
                    globalVariableManager.played_Loki = true;
                }
                else if (globalVariableManager.nextMatch == "Monkey")
                {
                    globalVariableManager.score_B5 += 3;
                    globalVariableManager.played_Monkey = true;
                }
                else if (globalVariableManager.nextMatch == "Raija")
                {
                    globalVariableManager.score_B6 += 3;
                    globalVariableManager.played_Raija = true;
                }
                else if (globalVariableManager.nextMatch == "Shango")
                {
                    globalVariableManager.score_B7 += 3;
                    globalVariableManager.played_Shango = true;
                }
            }

            // The player's goals become upgrade points whatever the result: a 2 : 3 loss still
            // adds 2.
            globalVariableManager.upgrade_PointsLeft += goalScoring.player1Score;
        }
    }
}//end of class
