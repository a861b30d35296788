/*
 * Moves the first player each physics step from keys held in the userSettings object named
 * Users_Settings: jumping needs ground contact, left and right set horizontal velocity directly,
 * and releasing a direction key in the air stops horizontal motion. Foot contact with the ball
 * mirrors its horizontal velocity and sets its vertical velocity to 3, and the body freezes while
 * paused or finished.
 */
using UnityEngine;

public class quickPlay_Player1Movement : MonoBehaviour
{
    public bool isOnground;

    [Header("Objects")]
    [Space]
    public BoxCollider2D groundCol;
    public BoxCollider2D footCol;
    public CircleCollider2D ballCol;
    public Rigidbody2D ballRig;
    public quickPlay_OfflineLevelManager levelManager;
    Rigidbody2D rb2D;
    BoxCollider2D playerCol;

    public userSettings controlssettings;

    [Header("Variables")]
    public float movementSpeed = 1f;
    public float jumpHeight = 2f;
    public bool playerMoveable = true;

    void Start()
    {
        controlssettings = GameObject.Find("Users_Settings").GetComponent<userSettings>();
        rb2D = GetComponent<Rigidbody2D>();
        playerCol = GetComponent<BoxCollider2D>();
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate this fires at most once per physics step, so no timestamp guard is
        // kept.
        if (footCol.IsTouching(ballCol))
        {
            ballRig.velocity = new Vector2(-ballRig.velocity.x, 3);
        }

        if (playerCol.IsTouching(groundCol))
        {
            isOnground = true;
        }
        else
        {
            isOnground = false;
        }

        if (Input.GetKey(controlssettings.kcJump) && !levelManager.isPaused && playerMoveable && isOnground)
        {
            rb2D.velocity = new Vector2(rb2D.velocity.x, jumpHeight);
        }

        if (Input.GetKey(controlssettings.kcLeft) && !levelManager.isPaused && playerMoveable)
        {
            rb2D.velocity = new Vector2(-movementSpeed, rb2D.velocity.y);   
        }

        // Checked after the left key, so holding both ends with rightward velocity.
        if (Input.GetKey(controlssettings.kcRight) && !levelManager.isPaused && playerMoveable)
        {
            rb2D.velocity = new Vector2(movementSpeed, rb2D.velocity.y);
        }
      
        if (Input.GetKeyUp(controlssettings.kcLeft) && !levelManager.isPaused && playerMoveable && !isOnground)
        {
            rb2D.velocity = new Vector2(0, rb2D.velocity.y); ;
        }

        if (Input.GetKeyUp(controlssettings.kcRight) && !levelManager.isPaused && playerMoveable && !isOnground)
        {
            rb2D.velocity = new Vector2(0, rb2D.velocity.y); ;
        }


        // Input above already skips while paused; this also freezes the body, and keeps it frozen
        // once the match is finished.
        if (levelManager.isPaused)
        {
            rb2D.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else if(levelManager.isFinished)
        {
            rb2D.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else
        {
            rb2D.constraints = RigidbodyConstraints2D.FreezeRotation;
        }
    }
}
