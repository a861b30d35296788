/*
 * Counts the player's shots and saves into the global stats by checking which colliders the ball
 * touches every frame. A save counts when the ball touches the player and the player's goal area
 * together, and a shot counts when the ball reaches the AI's goal area. Each is counted once, then
 * re-armed only after the other side touches the ball.
 */
using UnityEngine;

public class season_InGameStats : MonoBehaviour 
{
    [Header("Vairables")]
    public bool wasLastTouchPlayer;
    public bool saveAdded, shotAdded;

    [Space]
    [Header("Objects")]
    public BoxCollider2D playerGoalAreaCol;
    public BoxCollider2D aiGoalAreaCol;
    public BoxCollider2D playerCol, aiCol;
    public season_LevelManager levelManager;
    public CircleCollider2D ballCol;
    public season_GlobalVariableManager globalVariableManager;

	// Use this for initialization
	void Start () 
    {
        globalVariableManager = GameObject.Find("season_GlobalVariableManager").GetComponent<season_GlobalVariableManager>();
	}

    // Update is called once per frame
    void Update() 
    {
        // If the ball touches both bodies in the same frame, the AI branch wins.
        if (ballCol.IsTouching(aiCol))
        {
            wasLastTouchPlayer = false;
            saveAdded = false;
        }
        else if (ballCol.IsTouching(playerCol))
        {
            wasLastTouchPlayer = true;
            shotAdded = false;
        }

        if (ballCol.IsTouching(playerGoalAreaCol) && ballCol.IsTouching(playerCol) && !saveAdded)
        {
            saveAdded = true;
            globalVariableManager.stats_Saves += 1;
        }

        if (ballCol.IsTouching(aiGoalAreaCol) && !shotAdded)
        {
            shotAdded = true;
            globalVariableManager.stats_Shots += 1;
        }
    }
}
