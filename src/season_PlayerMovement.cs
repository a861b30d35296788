/*
 * Moves a 2D player body on each physics step. At start it finds the key bindings on a settings
 * object by name. Each step it bounces a ball the foot touches, updates the grounded flag, and
 * then applies jump and walking velocity. It freezes the body while the level manager reports a
 * pause or a finished level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class season_PlayerMovement : MonoBehaviour
{
	public float movementSpeed = 1f;
    public float jumpHeight = 2f;
    public bool isOnground;
    public BoxCollider2D groundCol;
    public BoxCollider2D footCol;
    public CircleCollider2D ballCol;
    public Rigidbody2D ballRig;
    public bool playerMoveable = true;
    public season_LevelManager levelManager;
    private Rigidbody2D rb2D;
    private BoxCollider2D playerCol;
    public userSettings controlssettings;

    void Start()
    {
        // This looks up the object by its exact name, and FixedUpdate reads key bindings from it
        // on every step.
        controlssettings = GameObject.Find("Users_Settings").GetComponent<userSettings>();
        rb2D = GetComponent<Rigidbody2D>();
        playerCol = GetComponent<BoxCollider2D>();
    }

    void FixedUpdate()
    {
        if (footCol.IsTouching(ballCol))
        {
            // Flips the ball's horizontal velocity and sets its upward speed to 3, so (4, -1)
            // becomes (-4, 3).
            ballRig.velocity = new Vector2(-ballRig.velocity.x, 3);
        }

        // check is the player is on the ground or not
        if (playerCol.IsTouching(groundCol))
        {
            // This is recomputed before the jump check below, so a jump uses this step's contact.
            isOnground = true;
        }
        else
        {
            isOnground = false;
        }

        // jumping
        if (Input.GetKey(controlssettings.kcJump) && !levelManager.isPaused && playerMoveable && isOnground)
        {
            // This keeps the horizontal speed, so running jumps carry momentum.
            rb2D.velocity = new Vector2(rb2D.velocity.x, jumpHeight);
        }
        if (Input.GetKey(controlssettings.kcLeft) && !levelManager.isPaused && playerMoveable)
        {
            rb2D.velocity = new Vector2(-movementSpeed, rb2D.velocity.y);
        }
        if (Input.GetKey(controlssettings.kcRight) && !levelManager.isPaused && playerMoveable)
        {
            // When both keys are held, this check runs last, so right wins.
            rb2D.velocity = new Vector2(movementSpeed, rb2D.velocity.y);
        }
        if (Input.GetKeyUp(controlssettings.kcLeft) && !levelManager.isPaused && playerMoveable && !isOnground)
        {
            // Only in midair does releasing a direction key stop horizontal drift.
            rb2D.velocity = new Vector2(0, rb2D.velocity.y);
        }
        if (Input.GetKeyUp(controlssettings.kcRight) && !levelManager.isPaused && playerMoveable && !isOnground)
        {
            rb2D.velocity = new Vector2(0, rb2D.velocity.y);
        }

        if (levelManager.isPaused)
        {
            // Pause is checked before finish, and both freeze position and rotation.
            rb2D.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else if (levelManager.isFinished)
        {
            rb2D.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else
        {
            rb2D.constraints = RigidbodyConstraints2D.FreezeRotation;
        }
    }
}
