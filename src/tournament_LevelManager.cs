/*
 * Runs a tournament match each frame. It shows opponent sprites chosen from tournament_Manager's
 * tier flags and set scores, ends play when the timer reaches zero, and freezes or frees the ball
 * from isPaused and isFinished. tournament_GoalScoring supplies the scores and sets isPaused
 * during a goal, and Exit maps the result to a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class tournament_LevelManager : MonoBehaviour
{
    [Header("Variables")]
    public bool isPaused;
    public bool isFinished;
    [Space]
    public GameObject player2;
    public tournament_Timer timer;
    public tournament_Manager manager;
    public tournament_GoalScoring goalScoring;
    public Rigidbody2D ballRig;
    public Text tieText;

    [Header("Characters Sprites")]
    public GameObject Anubis;
    public GameObject Coyote;
    public GameObject Dagda;
    public GameObject Loki;
    public GameObject Monkey;
    public GameObject Raija;
    public GameObject Shango;



    // Start is called before the first frame update
    void Start()
    {
        // The manager is found by object name, so an object named tournament_Manager must exist
        // when Start runs, or the GetComponent call throws.
        manager = GameObject.Find("tournament_Manager").GetComponent<tournament_Manager>();
    }

    // Update is called once per frame
    void Update()
    {
        // Only the first incomplete tier picks a sprite, and sprites are only switched on here,
        // never off.
        if (!manager.firstTeirCompleted)
        {
            Anubis.SetActive(true);
        }
        else if (!manager.secondTeirCompleted)
        {
            if (manager.firstTeirSet2Player1Score > manager.firstTeirSet2Player2Score)
            {
                Coyote.SetActive(true);
            }
            else
            {
                Dagda.SetActive(true);
            }
        }
        else if (!manager.thirdTeirCompleted)
        {
            // At most one pair can act: Loki or Monkey need player 1 to have won second tier set
            // 2, and Raija or Shango need player 2 to have won it, so a tied set shows none.
            if (manager.firstTeirSet3Player1Score > manager.firstTeirSet3Player2Score)
            {
                if (manager.secondTeirSet2Player1Score > manager.secondTeirSet2Player2Score)
                {
                    Loki.SetActive(true);
                }
            }
            else
            {
                if (manager.secondTeirSet2Player1Score > manager.secondTeirSet2Player2Score)
                {
                    Monkey.SetActive(true);
                }
            }

            if (manager.firstTeirSet4Player1Score > manager.firstTeirSet4Player2Score)
            {
                if (manager.secondTeirSet2Player2Score > manager.secondTeirSet2Player1Score)
                {
                    Raija.SetActive(true);
                }
            }
            else
            {
                if (manager.secondTeirSet2Player2Score > manager.secondTeirSet2Player1Score)
                {
                    Shango.SetActive(true);
                }
            }
        }


        // Once the timer is at or below zero, isFinished stays true, so the release step below
        // never runs again and the ball stays frozen.
        if (timer.timerSec <= 0)
        {
            isFinished = true;
            ballRig.constraints = RigidbodyConstraints2D.FreezeAll;
            if(goalScoring.player1Score == goalScoring.player2Score)
            {
                tieText.text = "The Game Was Tie. Replay the game to find a winner. Press Space to continue" ;
            }
            else
            {
                tieText.text = "Press Space to continue";
            }

            if (Input.GetKey(KeyCode.Space))
            {
                Exit();
            }
        }

        if (isPaused == true)
        {
            ballRig.constraints = RigidbodyConstraints2D.FreezeAll;
        }

        if (isPaused == false && isFinished == false)
        {
            ballRig.constraints = RigidbodyConstraints2D.None;
        }
    }

    /// <summary>
    /// In the final, a player 1 win loads scene 7, a player 2 win loads 10 and a tie loads 5;
    /// outside the final, a tie also loads 5.
    /// </summary>
    public void Exit()
    {
        if (manager.finalGame == true)
        {
            if (goalScoring.player1Score > goalScoring.player2Score)
            {
                SceneManager.LoadScene(7);
            }
            else if (goalScoring.player2Score > goalScoring.player1Score)
            {
                SceneManager.LoadScene(10);
            }
            else
            {
                SceneManager.LoadScene(5);
            }
        }
        else
        {
            if (goalScoring.player1Score == goalScoring.player2Score)
            {
                SceneManager.LoadScene(5);
            }
            else
            {
                // Only a decided non-final result is stored on the manager before scene 6 loads.
                manager.lastGamePlayer1Score =  goalScoring.player1Score;
                manager.lastGamePlayer2Score = goalScoring.player2Score;
                SceneManager.LoadScene(6);
            }
        }
    }
}
