using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tournament_finshscreen : MonoBehaviour
{
    public Button homeButton;

    // Start is called before the first frame update
    void Start()
    {
        // Binds to the first active object named "Button".
        homeButton = GameObject.Find("Button").GetComponent<Button>();
        homeButton.onClick.AddListener(Home);
    }

    public void Home()
    {
        // Build index 0.
        SceneManager.LoadScene(0);
    }
}
