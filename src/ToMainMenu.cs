/*
 * Loads the scene at build index 0 whenever ToMainMenuVoid is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToMainMenu : MonoBehaviour
{
    public void ToMainMenuVoid()
    {
        SceneManager.LoadScene(0);
    }
}
