/*
 * Sets up and watches an offline quick-play match: Start copies time, movement, jump and ball
 * physics values from the quickPlay_Manager settings into the timer, both movers and the ball, and
 * Update freezes the ball while paused or once the timer reaches zero. After time runs out, Space
 * calls Exit, which the pause menu's Quit also uses.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class quickPlay_OfflineLevelManager : MonoBehaviour
{
    public bool isPaused;
    public bool isFinished;

    public quickPlay_SettingsManager settingsManager;

    public offline_Timer timer;
    public Rigidbody2D ballRig;

    public quickPlay_Player1Movement player1Movement;
    public quickPlay_P2orAIMovement player2orAiMovement;

    void Start()
    {
        settingsManager = GameObject.Find("quickPlay_Manager").GetComponent<quickPlay_SettingsManager>();

        timer.timerSec = settingsManager.timeInSeconds;

        player1Movement.movementSpeed = settingsManager.playersMovementSpeed;
        player1Movement.jumpHeight = settingsManager.playersJumpHeight;

        player2orAiMovement.movementSpeed = settingsManager.playersMovementSpeed;
        player2orAiMovement.jumpHeight = settingsManager.playersJumpHeight;

        ballRig.mass = settingsManager.ballMass;
        ballRig.gravityScale = settingsManager.ballGravityScale;
    }

    void Update()
    {
        if (timer.timerSec <= 0)
        {
            isFinished = true;
            ballRig.constraints = RigidbodyConstraints2D.FreezeAll;

            if(Input.GetKey(KeyCode.Space))
            {
                Exit();
            }
        }

        if (isPaused)
        {
            ballRig.constraints = RigidbodyConstraints2D.FreezeAll;
        }

        // The ball is released, with no constraints at all, only when neither paused nor finished;
        // isFinished is never cleared here, so once time runs out the ball stays frozen.
        if (!isPaused && !isFinished)
        {
            ballRig.constraints = RigidbodyConstraints2D.None;
        }
    }

    public void Exit()
    {
        settingsManager.Destroy();
        Application.LoadLevel(0);
    }
}
