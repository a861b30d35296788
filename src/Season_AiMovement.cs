/*
 * Drives a computer opponent every frame: AIMovement reads ground contact and the x positions of
 * ball, player and itself, then calls Defence, Attack or Jump, each writing the rigidbody velocity
 * directly. Update then bounces the ball off the foot collider and freezes the body while the
 * level manager reports paused or finished. A later velocity write in the same frame replaces an
 * earlier one, so the order of the checks decides the final move.
 */
using UnityEngine;

public class Season_AiMovement : MonoBehaviour
{
    public bool isOnground;
    public float playersDistanceToBall;
    public float aiDistanceToBall;
    public BoxCollider2D groundCol;
    public BoxCollider2D footCol;
    public CircleCollider2D ballCol;
    public Transform ballTra;
    public season_LevelManager levelManager;
    public Transform goalTra;
    public Transform playerTra;
    public Rigidbody2D ballRig;
    /// <summary>
    /// Starts at -1 so the first contact counts, since Time.fixedTime is never negative.
    /// </summary>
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
    }

    void Update()
    {
        AIMovement();

        // While the foot overlaps the ball, its horizontal velocity is mirrored and its vertical
        // velocity set to 3, once for each physics step of contact.
        if (footCol.IsTouching(ballCol) && lastKickTime != Time.fixedTime)
        {
            lastKickTime = Time.fixedTime;
            ballRig.velocity = new Vector2(-ballRig.velocity.x, 3);
        }

        // Runs after AIMovement, which set constraints from isPaused alone, so this check decides
        // the frame's final state and also freezes the body once finished.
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

        playersDistanceToBall = Mathf.Abs(ballTra.position.x - playerTra.position.x);
        aiDistanceToBall = Mathf.Abs(transform.position.x - ballTra.position.x);

        // Ball more than 0.3 below and within 1.2 either side: Defence. Example: AI at (0, 1),
        // ball at (0.5, 0.5) qualifies.
        if(ballTra.position.y + 0.3 < transform.position.y && playerMoveable)
        {
            if(ballTra.position.x - 1.2 < transform.position.x)
            {
                if(ballTra.position.x + 1.2 > transform.position.x)
                {
                    Defence();
                }
            }
        }

        // The two tests cover every case, so one of Defence or Attack runs each frame, and a
        // velocity it sets replaces one from the check above.
        if(playersDistanceToBall < aiDistanceToBall)
        {
            Defence();
        }

        if (playersDistanceToBall >= aiDistanceToBall)
        {
            Attack();
        }

        // Jumps when the ball is 0.13 to 0.32 above and its x exceeds own x minus 2.4; the next
        // block needs own x plus 2.4, a subset, so it only repeats the jump.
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
        // The split sits 0.1 left of the AI: at x 0, a ball at -0.05 sends it right, one at -0.5
        // left, one at exactly -0.1 changes nothing.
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
