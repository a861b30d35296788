/*
 * Hooks the play button at start so each click loads the scene at build index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class quickPlay_PlayButton : MonoBehaviour
{
    public Button playButton;
    public quickPlay_SettingsManager settingsManager;

    void Start()
    {
        playButton.onClick.AddListener(Play);
    }

    void Play()
    {
        SceneManager.LoadScene(2);
    }
}
