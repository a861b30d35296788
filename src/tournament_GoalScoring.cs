using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Detects goals by polling ball contact with each goal collider every physics step, then resets
/// the ball and players for a restart.
/// </summary>
public class tournament_GoalScoring : MonoBehaviour
{
    //Ball Col = the collider of the ball, isTouching leftGoalCol/rightGoalCol which is when it is in the goal
    //Ball Tra = the transform of the ball in order to be able to handle the movement of the object outside the prefab
    //Ball Rig = the rigidbody of the ball object to handle the constraints and the velocity of the object

    public BoxCollider2D leftGoalCol, rightGoalCol;
    public CircleCollider2D ballCol;
    public Transform ballTra, p1Tra, p2Tra;
    public Rigidbody2D ballRig, p1Rig, p2Rig;
    public GameObject p1Gam, p2Gam;
    public tournament_LevelManager levelManager;
    //We need the player score for the UI text
    public int player1Score, player2Score;
    public bool goal;
    //We control the UI text
    private Text score;

    // Start is called before the first frame update
    void Start()
    {
        // The score label is a Text component on this same GameObject.
        score = GetComponent<Text>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        //If the ball is in the leftGoal collider then is a player2 score
        //If the ball is in the rightGoal collider then is a player1 score
        //If the ball is in any of the above two then start the coroutine
        if (ballCol.IsTouching(leftGoalCol))
        {
            // The ball in the left goal counts for player 2, and the ball in the right goal counts
            // for player 1.
            StartCoroutine("GoalScored");
            player2Score += 1;
        }

        if (ballCol.IsTouching(rightGoalCol))
        {
            StartCoroutine("GoalScored");
            player1Score += 1;
        }

        //While "goal" is true the score text doesnt update 
        if (goal == false)
        {
            // Skipped while goal is true so that "GOAL!" stays on screen during the pause.
            score.text = player1Score + " : " + player2Score;
        }
    }
    IEnumerator GoalScored()
    {
        //Bool "goal" is instantly true but for the purposes of the if and to have them in the same lines of code
        goal = true;

        if (goal == true)
        {
            // While isPaused is true, tournament_LevelManager also freezes the ball every frame.
            levelManager.isPaused = true;
            //Put the ball in the middle
            //Change the velocity of the ball to 0
            //Put the players in their starting point
            //Change the players velocity to 0
            ballTra.transform.position = new Vector2(0.0f, 0.828f);
            // Moving the ball back to the centre ends the contact with the goal collider that
            // triggered the score.
            ballRig.velocity = new Vector2(0.0f, 0.0f);
            ballRig.constraints = RigidbodyConstraints2D.FreezeAll;
            p1Tra.transform.position = new Vector2(-1.151f, -0.586f);
            p2Tra.transform.position = new Vector2(1.15f, -0.586f);
            p1Rig.velocity = new Vector2(0.0f, 0.0f);
            p2Rig.velocity = new Vector2(0.0f, 0.0f);

            //Set the controlled text to "GOAL!" in order to celebrate and wait 2 seconds
            score.text = "GOAL!";

            // WaitForSeconds uses scaled time, so with Time.timeScale at 0 play would not resume.
            yield return new WaitForSeconds(2.0f);

            //2 seconds passed so the game can resume
            //and the bool "goal" is back to false
            goal = false;
            levelManager.isPaused = false;
            // tournament_LevelManager also sets None each frame, but only while the match is
            // neither paused nor finished.
            ballRig.constraints = RigidbodyConstraints2D.None;

        }
    }
}
