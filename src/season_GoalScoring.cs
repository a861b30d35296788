/*
 * Detects goals each physics step, keeps both goal counts and shows them as "P1 : P2" on the Text
 * component of the same GameObject. A goal runs a coroutine that sets
 * season_LevelManager.isPaused, which also stops the match timer. The coroutine returns the ball
 * and players to kickoff, holds the ball frozen and shows "GOAL!" for two seconds. The level
 * manager reads the counts later to settle the match.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class season_GoalScoring : MonoBehaviour 
{
    public BoxCollider2D leftGoalCol, rightGoalCol;
    public CircleCollider2D ballCol;

    public Transform ballTra, p1Tra, p2Tra;
    public Rigidbody2D ballRig, p1Rig, p2Rig;
    public GameObject p1Gam, p2Gam;

    public season_LevelManager levelManager;

    public int player1Score, player2Score;

    public bool goal;

    private Text score;

	// Use this for initialization
	void Start () 
    {
        score = GetComponent<Text>();
	}
	
	void FixedUpdate () 
    {
        // A ball in the left goal counts for player 2, since player 1's kickoff spot is on the
        // left at negative x.
        if(ballCol.IsTouching(leftGoalCol))
        {
            StartCoroutine("GoalScored");
            player2Score++;
        }

        if(ballCol.IsTouching(rightGoalCol))
        {
            StartCoroutine("GoalScored");
            player1Score++;
        }

        // Skipped while goal is true, so "GOAL!" stays visible for the whole two-second pause.
        if(goal == false)
        {
            score.text = player1Score + " : " + player2Score;
        }
	}

    IEnumerator GoalScored()
    {
        goal = true;

        if(goal == true)
        {
            levelManager.isPaused = true;

            ballTra.transform.position = new Vector2(0f, 0.828f);
            ballRig.velocity = new Vector2(0f, 0f);
            ballRig.constraints = RigidbodyConstraints2D.FreezeAll;

            p1Tra.transform.position = new Vector2(-1.151f, -0.586f);
            p2Tra.transform.position = new Vector2(1.15f, -0.586f);
            p1Rig.velocity = new Vector2(0f, 0f);
            p2Rig.velocity = new Vector2(0f, 0f);

            score.text = "GOAL!";

            yield return new WaitForSeconds(2f);
            goal = false;

            levelManager.isPaused = false;

            ballRig.constraints = RigidbodyConstraints2D.None;
        }
    }
}//end of class
