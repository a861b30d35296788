/*
 * Pauses a quick-play match on Escape by setting the level manager's isPaused flag and showing the
 * menu; Resume clears both, and Quit leaves through the level manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class quickPlay_PauseMenu : MonoBehaviour
{
    public Button quitButton;
    public Button resumeButton;

    public quickPlay_OfflineLevelManager levelManager;

    public GameObject pauseMenu;

    void Update()
    {
        // Checking !isPaused makes a held Escape act once until Resume.
        if(Input.GetKey(KeyCode.Escape) && !levelManager.isPaused)
        {
            levelManager.isPaused = true;
            pauseMenu.SetActive(true);
        }
    }

    public void Resume()
    {
        Debug.Log("Resuming The Game");
        levelManager.isPaused = false;
        pauseMenu.SetActive(false);
    }

    /// <summary>
    /// Leaves through the level manager's Exit, which drops the settings and loads scene 0.
    /// </summary>
    public void Quit()
    {
        Debug.Log("Quitting The Game");
        levelManager.Exit();
    }
}
