/*
 * Drives the season hub: each frame it finds the player's rank in season_List's sorted table and,
 * once the season is over, shows the final position and hides the next-match button. NextMatchVoid
 * picks the first bot not yet played, in a fixed order. It stores that bot's name in the global
 * nextMatch for season_LevelManager and loads scene 11. When all seven bots have been played, it
 * only marks the season finished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class season_NextMatch : MonoBehaviour 
{
    [Header("Vairables")]
    public int playerPos;

    [Space]
    [Header("Objects")]
    public Button nextMatchButton;
    public GameObject nextMatchButtonGam;
    public season_GlobalVariableManager globalVariableManager;
    public Text finishedSeason;
    public season_List list;

    void Start()
    {
        globalVariableManager = GameObject.Find("season_GlobalVariableManager").GetComponent<season_GlobalVariableManager>();
    }

    void Update()
    {
        // Reads indices 0 to 7, so the list must already hold all eight entries. playerPos is
        // zero-based and shown plus one, so index 0 reads as position 1.
        for (int i = 0; i < 8; i++)
        {
            if(list.scorelist[i].playerName == "Ares")
            {
                playerPos = i;
            }
        }

        if (globalVariableManager.isFinishedSeason == true)
        {
            finishedSeason.text = "You have finished the season. You finished at position " + (playerPos + 1);
            nextMatchButtonGam.SetActive(false);
        }
    }

    public void NextMatchVoid()
    {
        if(globalVariableManager.played_Anubis == false)
        {
            globalVariableManager.nextMatch = "Anubis";
            SceneManager.LoadScene(11);
        }
        else if (globalVariableManager.played_Coyote == false)
        {
            globalVariableManager.nextMatch = "Coyote";
            SceneManager.LoadScene(11);
        }
        else if (globalVariableManager.played_Dagda == false)
        {
            globalVariableManager.nextMatch = "Dagda";
            SceneManager.LoadScene(11);
        }
        else if (globalVariableManager.played_Loki == false)
        {
            globalVariableManager.nextMatch = "Loki";
            SceneManager.LoadScene(11);
        }
        else if (globalVariableManager.played_Monkey == false)
        {
            globalVariableManager.nextMatch = "Monkey";
            SceneManager.LoadScene(11);
        }
        else if (globalVariableManager.played_Raija == false)
        {
            globalVariableManager.nextMatch = "Raija";
            SceneManager.LoadScene(11);
        }
        else if (globalVariableManager.played_Shango == false)
        {
            globalVariableManager.nextMatch = "Shango";
            SceneManager.LoadScene(11);
        }
        else if(globalVariableManager.isFinishedSeason == false)
        {
            // Reached only when all seven played flags are true; Update then shows the final
            // message and hides the button.
            globalVariableManager.isFinishedSeason = true;
        }
    }
}//end of class
