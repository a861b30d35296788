/*
 * Moves two paddles back and forth horizontally, in opposite directions, each physics step, and
 * reverses both when the bottom paddle passes an x bound.
 */
using UnityEngine;

public class map_PlatformMovement : MonoBehaviour
{
    [Header("Variables")]
    public bool bottomIsMovingRight;
    public bool topIsMovingRight;
    public float speed;

    [Header("Objects")]
    public Transform bottomPaddelTra;
    public Transform topPaddelTra;


    // Update is called once per frame
    void FixedUpdate()
    {
        // Only the bottom paddle's x is checked, so its range also decides when the top one turns.
        // Speed is in units per FixedUpdate; for example, 0.01 at a 0.02 s step gives 0.5 units
        // per second.
        if (bottomPaddelTra.position.x < -0.659f)
        {
            bottomIsMovingRight = true;
            topIsMovingRight = false;
        }
        else if (bottomPaddelTra.position.x > 0.614f)
        {
            bottomIsMovingRight = false;
            topIsMovingRight = true;
        }

        if (topIsMovingRight)
        {
            topPaddelTra.position = new Vector2(topPaddelTra.position.x + speed, topPaddelTra.position.y);
        }
        else
        {
            topPaddelTra.position = new Vector2(topPaddelTra.position.x - speed, topPaddelTra.position.y);
        }

        if (bottomIsMovingRight)
        {
            bottomPaddelTra.position = new Vector2(bottomPaddelTra.position.x + speed, bottomPaddelTra.position.y);
        }
        else
        {
            bottomPaddelTra.position = new Vector2(bottomPaddelTra.position.x - speed, bottomPaddelTra.position.y);
        }
    }
}
