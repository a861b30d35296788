/*
 * Holds quick-play choices and physics values in an object kept across scene loads; Destroy
 * removes it, as OfflineLevelManager.Exit does before loading scene 0.
 */
using UnityEngine;

public class quickPlay_SettingsManager : MonoBehaviour
{
    public bool players2;
    public int map;
    public int character;
    public float playersMovementSpeed = 5;
    public float playersJumpHeight = 4;
    public float ballMass = 0.5f;
    public float ballGravityScale = 1;
    public float timeInSeconds = 120;

    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void Destroy()
    {
        Destroy(gameObject);
    }
}
