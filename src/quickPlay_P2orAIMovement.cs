/*
 * Moves the second character in quick play: each frame it takes arrow-key input when the
 * persistent settings' players2 is set, otherwise runs an AI that advances on or retreats from the
 * ball by comparing horizontal distances and jumps at balls slightly above it. Both paths write
 * velocity directly; Update then bounces the ball off the foot collider and freezes the body while
 * paused or finished.
 */
using UnityEngine;

public class quickPlay_P2orAIMovement : MonoBehaviour
{
    public bool isOnground;
    public float playersDistanceToBall;
    public float aiDistanceToBall;
    public BoxCollider2D groundCol;
    public BoxCollider2D footCol;
    public CircleCollider2D ballCol;
    public Transform ballTra;
    public quickPlay_OfflineLevelManager levelManager;
    public quickPlay_SettingsManager settingsManager;
    public Transform goalTra;
    public Transform playerTra;
    public Rigidbody2D ballRig;
    float lastKickTime = -1f;
    Rigidbody2D rb2D;
    BoxCollider2D playerCol;

    public float movementSpeed = 1f;
    public float jumpHeight = 2f;
    public bool playerMoveable = true;

    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        playerCol = GetComponent<BoxCollider2D>();

        // An object named exactly quickPlay_Manager must exist; if Find returns null, GetComponent
        // throws here.
        settingsManager = GameObject.Find("quickPlay_Manager").GetComponent<quickPlay_SettingsManager>();
    }

    void Update()
    {
        if(settingsManager.players2)
        {
            P2Movement();
        }
        else
        {
            AIMovement();
        }

        // While the foot overlaps the ball, the ball's horizontal velocity is mirrored and its
        // vertical velocity forced to 3, once for each physics step of the contact.
        if (footCol.IsTouching(ballCol) && lastKickTime != Time.fixedTime)
        {
            lastKickTime = Time.fixedTime;
            ballRig.velocity = new Vector2(-ballRig.velocity.x, 3);
        }

        // Applied after the movement call, so this decides the frame's constraints, replacing the
        // AI path's pause-only setting.
        if (levelManager.isPaused)
        {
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

    void P2Movement()
    {
        if (playerCol.IsTouching(groundCol))
        {
            isOnground = true;
        }
        else
        {
            isOnground = false;
        }

        // Jump needs ground contact; held on the ground, UpArrow re-applies jumpHeight each frame
        // until contact ends.
        if (Input.GetKey(KeyCode.UpArrow) && playerMoveable && isOnground)
        {
            rb2D.velocity = new Vector2(rb2D.velocity.x, jumpHeight);
        }

        if (Input.GetKey(KeyCode.LeftArrow) && playerMoveable)
        {
            rb2D.velocity = new Vector2(-movementSpeed, rb2D.velocity.y);
        }

        // Checked after LeftArrow, so holding both keys ends with rightward velocity.
        if (Input.GetKey(KeyCode.RightArrow) && playerMoveable)
        {
            rb2D.velocity = new Vector2(movementSpeed, rb2D.velocity.y);
        }

        // Releasing a direction key while airborne stops horizontal motion; on the ground the
        // velocity is left unchanged here.
        if (Input.GetKeyUp(KeyCode.LeftArrow) && playerMoveable && !isOnground)
        {
            rb2D.velocity = new Vector2(0, rb2D.velocity.y);
        }

        if (Input.GetKeyUp(KeyCode.RightArrow) && playerMoveable && !isOnground)
        {
            rb2D.velocity = new Vector2(0, rb2D.velocity.y);
        }
    }

    void AIMovement()
    {
        if (playerCol.IsTouching(groundCol))
        {
            isOnground = true;
        }
        else
        {
            isOnground = false;
        }

        if (levelManager.isPaused)
        {
            rb2D.constraints = RigidbodyConstraints2D.FreezeAll;
        }
        else
        {
            rb2D.constraints = RigidbodyConstraints2D.FreezeRotation;
        }

        // Both distances are horizontal only; a tie counts as the AI being at least as close and
        // leads to Attack.
        playersDistanceToBall = Mathf.Abs(ballTra.position.x - playerTra.position.x);
        aiDistanceToBall = Mathf.Abs(transform.position.x - ballTra.position.x);

        if (ballTra.position.y + 0.3 < transform.position.y && playerMoveable)
        {
            if (ballTra.position.x - 1.2 < transform.position.x)
            {
                if (ballTra.position.x + 1.2 > transform.position.x)
                {
                    Defence();
                }
            }
        }

        if (playersDistanceToBall < aiDistanceToBall)
        {
            Defence();
        }

        if (playersDistanceToBall >= aiDistanceToBall)
        {
            Attack();
        }

        // Jump band is ball y between own y + 0.13 and own y + 0.32. Example: at (0, 0), a ball at
        // (1, 0.2) passes, since 1 + 2.4 > 0.
        if (ballTra.position.y - 0.13 > transform.position.y)
        {
            if (ballTra.position.y - 0.32 < transform.position.y)
            {
                if (ballTra.position.x + 2.4 > transform.position.x && playerMoveable && isOnground)
                {
                    Jump();
                }
            }
        }

        // Needs ball x beyond own x + 2.4, already implied by the block above, so it can only
        // repeat the same jump.
        if (ballTra.position.y - 0.13 > transform.position.y)
        {
            if (ballTra.position.y - 0.32 < transform.position.y)
            {
                if (ballTra.position.x - 2.4 > transform.position.x && playerMoveable && isOnground)
                {
                    Jump();
                }
            }
        }
    }

    void Defence()
    {
        if (goalTra.position.x > transform.position.x && playerMoveable)
        {
            rb2D.velocity = new Vector2(movementSpeed, rb2D.velocity.y);
        }
    }

    void Attack()
    {
        // The threshold is own x minus 0.1, so a ball slightly behind still draws the AI
        // rightward; exactly at it, neither branch runs.
        if (ballTra.position.x < transform.position.x - 0.1 && playerMoveable)
        {
            rb2D.velocity = new Vector2(-movementSpeed, rb2D.velocity.y);
        }

        if (ballTra.position.x > transform.position.x - 0.1 && playerMoveable)
        {
            rb2D.velocity = new Vector2(movementSpeed, rb2D.velocity.y);
        }
    }

    void Jump()
    {
        rb2D.velocity = new Vector2(rb2D.velocity.x, jumpHeight);
    }


}
