/*
 * Opens a pause menu on Escape and closes it on Resume, sharing the pause state through the level
 * manager's isPaused field; Quit loads build index 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tournament_PauseMenu : MonoBehaviour
{

    public Button quitButton;
    public Button resumeButton;
    public tournament_LevelManager levelManager;

    public GameObject pauseMenu;

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held, but the isPaused check stops repeat
        // triggers.
        if (Input.GetKey(KeyCode.Escape) && !levelManager.isPaused)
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

    public void Quit()
    {
        Debug.Log("Quitting The Game");
        SceneManager.LoadScene(0);
    }
}
