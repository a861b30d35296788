using UnityEngine;

public class tournament_AiMovement : MonoBehaviour
{
    public float movementSpeed = 1f;
    public float jumpHeight = 2f;
    public bool playerMoveable = true;

    public bool isOnground;

    private Rigidbody2D rb2D;

    public float playersDistanceToBall;
    public float aiDistanceToBall;

    public BoxCollider2D groundCol, footCol;

    public CircleCollider2D ballCol;

    public Transform ballTra, goalTra, playerTra;

    public Rigidbody2D ballRig;
    /// <summary>
    /// Starts at -1 so the first foot contact always differs from Time.fixedTime, which is never
    /// negative; after that it holds the physics time of the last kick.
    /// </summary>
    private float lastKickTime = -1f;

    public tournament_LevelManager levelManager;

    private BoxCollider2D playerCol;

    // Start is called before the first frame update
    void Start()
    {
        rb2D = GetComponent<Rigidbody2D>();
        playerCol = GetComponent<BoxCollider2D>();
    }
    void Update()
    {
        AIMovement();

        // On foot contact the horizontal ball velocity is mirrored and a fixed upward 3 is set,
        // once for each physics step, so a ball arriving at -4 on x leaves at +4.
        if (footCol.IsTouching(ballCol) && lastKickTime != Time.fixedTime)
        {
            lastKickTime = Time.fixedTime;
            ballRig.velocity = new Vector2(-ballRig.velocity.x, 3f);
        }
        // These assignments run after the pause check inside AIMovement, so they decide the
        // constraints for the frame: paused or finished freezes the body, otherwise only rotation
        // stays locked.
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
        // Ground contact is re-tested every frame and gates both jump checks below.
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
        // Only x is compared, so height differences add nothing to either distance.
        playersDistanceToBall = Mathf.Abs(ballTra.position.x - playerTra.position.x);
        aiDistanceToBall = Mathf.Abs(transform.position.x - ballTra.position.x);
        // A ball more than 0.3 below the AI and within 1.2 either side on x, e.g. the AI at x 5
        // and the ball at 4.5, sends the AI toward goal; Attack below can still overwrite that x
        // velocity in the same frame.
        if (ballTra.position.y + 0.3f < transform.position.y
            &&
            playerMoveable)
        {
            if (ballTra.position.x - 1.2f < transform.position.x)
            {
                if (ballTra.position.x + 1.2f > transform.position.x)
                {
                    Defence();
                }
            }
        }
        // Exactly one of these two branches runs; on a tie, as at 2 and 2, the AI attacks.
        if (playersDistanceToBall < aiDistanceToBall)
        {
            Defence();
        }
        if (playersDistanceToBall >= aiDistanceToBall)
        {
            Attack();
        }
        // The jump window is the ball sitting 0.13 to 0.32 above the AI; with the AI at y 1, a
        // ball at y 1.2 qualifies.
        if (ballTra.position.y - 0.13f > transform.position.y)
        {
            if (ballTra.position.y - 0.32f < transform.position.y)
            {
                if (ballTra.position.x + 2.4f > transform.position.x
                    &&
                    playerMoveable
                    &&
                    isOnground)
                {
                    Jump();
                }
            }
        }
        if (ballTra.position.y - 0.13f > transform.position.y)
        {
            if (ballTra.position.y - 0.32f < transform.position.y)
            {
                // This test needs the ball more than 2.4 to the right, e.g. the ball at x 8 with
                // the AI at 5.
                if (ballTra.position.x - 2.4f > transform.position.x
                    &&
                    playerMoveable
                    &&
                    isOnground)
                {
                    Jump();
                }
            }
        }
    }
    void Defence()
    {
        // Only moves right, at movementSpeed, and only when the goal lies to the right; otherwise
        // the current velocity is kept.
        if (goalTra.position.x > transform.position.x
            &&
            playerMoveable)
        {
            rb2D.velocity = new Vector2(movementSpeed, rb2D.velocity.y);
        }
    }
    void Attack()
    {
        // The 0.1 offset shifts the turn point left: a ball at x 4.95 with the AI at 5 still pulls
        // it right, and at exactly x minus 0.1 neither branch runs, so velocity is kept.
        if (ballTra.position.x < transform.position.x - 0.1f
            &&
            playerMoveable)
        {
            rb2D.velocity = new Vector2(-movementSpeed, rb2D.velocity.y);
        }
        if (ballTra.position.x > transform.position.x - 0.1f
            &&
            playerMoveable)
        {
            rb2D.velocity = new Vector2(movementSpeed, rb2D.velocity.y);
        }
    }
    void Jump()
    {
        // jumpHeight is applied as an upward velocity that replaces the current y speed, so the
        // height reached depends on gravity.
        rb2D.velocity = new Vector2(rb2D.velocity.x, jumpHeight);
    }
}
