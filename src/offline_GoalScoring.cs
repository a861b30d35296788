/*
 * Checks the ball against two goal colliders each physics step, credits the scorer and shows the
 * score in this object's Text. A goal starts GoalScored, which pauses the level manager and
 * returns the ball and both players to fixed spots. It then freezes the ball and shows "GOAL!" for
 * two seconds before releasing it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class offline_GoalScoring : MonoBehaviour
{
    public BoxCollider2D leftGoalCol;
    public BoxCollider2D rightGoalCol;
    public CircleCollider2D ballCol;

    public Transform ballTra;
    public Transform p1Tra;
    public Transform p2Tra;

    public Rigidbody2D ballRig;
    public Rigidbody2D p1Rig;
    public Rigidbody2D p2Rig;

    public GameObject p1Gam;
    public GameObject p2Gam;


    public quickPlay_OfflineLevelManager levelManager;

    public int player1Score;
    public int player2Score;
    public bool goal;

    private Text score;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
    }

    private void FixedUpdate()
    {
        // A ball in the left goal scores for player 2, and the right goal scores for player 1.
        // StartCoroutine runs GoalScored at once up to its wait, so the ball is already moved off
        // the goal before the next check.
        if (ballCol.IsTouching(leftGoalCol))
        {
            StartCoroutine("GoalScored");
            player2Score += 1;
        }

        if (ballCol.IsTouching(rightGoalCol))
        {
            StartCoroutine("GoalScored");
            player1Score += 1;
        }

        // The score text is left alone while goal is true, so "GOAL!" stays visible during the
        // pause.
        if (!goal)
        {
            score.text = player1Score + " : " + player2Score;
        }
    }

    IEnumerator GoalScored()
    {
        goal = true;
        if (goal)
        {
            levelManager.isPaused = true;
            ballTra.transform.position = new Vector2(0.0f, 0.828f); ;
            ballRig.velocity = new Vector2(0, 0);
            ballRig.constraints = RigidbodyConstraints2D.FreezeAll;

            p1Tra.transform.position = new Vector2(-1.151f, -0.586f);
            p2Tra.transform.position = new Vector2(1.15f, -0.586f);

            p1Rig.velocity = new Vector2(0, 0);
            p2Rig.velocity = new Vector2(0, 0);

            score.text = "GOAL!";

            yield return new WaitForSeconds(2f);

            goal = false;
            levelManager.isPaused = false;
            ballRig.constraints = RigidbodyConstraints2D.None;
        }
        
    }
}
