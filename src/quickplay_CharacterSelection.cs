/*
 * Shows the sprite object for the character index in the quickPlay_Manager settings, mapping 0 to
 * 7 onto Anubis, Ares, Coyote, Dagda, Loki, Monkey, Raija and Shango in that order.
 */
using UnityEngine;

public class quickplay_CharacterSelection : MonoBehaviour
{
    [Header("Objects")]
    public quickPlay_SettingsManager settingsManager;

    [Header("Characters Sprites")]
    public GameObject Anubis;
    public GameObject Ares;
    public GameObject Coyote;
    public GameObject Dagda;
    public GameObject Loki;
    public GameObject Monkey;
    public GameObject Raija;
    public GameObject Shango;

    void Start()
    {
        settingsManager = GameObject.Find("quickPlay_Manager").GetComponent<quickPlay_SettingsManager>();
    }

    void Update()
    {
        // Runs every frame and only activates, never deactivates, a sprite; values outside 0 to 7
        // activate nothing.
        if(settingsManager.character == 0)
        {
            Anubis.SetActive(true);
        }
        else if (settingsManager.character == 1)
        {
            Ares.SetActive(true);
        }
        else if (settingsManager.character == 2)
        {
            Coyote.SetActive(true);
        }
        else if (settingsManager.character == 3)
        {
            Dagda.SetActive(true);
        }
        else if (settingsManager.character == 4)
        {
            Loki.SetActive(true);
        }
        else if (settingsManager.character == 5)
        {
            Monkey.SetActive(true);
        }
        else if (settingsManager.character == 6)
        {
            Raija.SetActive(true);
        }
        else if (settingsManager.character == 7)
        {
            Shango.SetActive(true);
        }
    }
}
