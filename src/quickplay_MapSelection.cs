/*
 * Activates one map object at start from the settings' map value: 1, 2 and 3 pick map1 to map3,
 * and any other value leaves all three untouched.
 */
using UnityEngine;

public class quickplay_MapSelection : MonoBehaviour
{
    [Header("Objects")]
    public GameObject map1;
    public GameObject map2;
    public GameObject map3;

    public quickPlay_SettingsManager settingsManager;

    void Start()
    {
        settingsManager = GameObject.Find("quickPlay_Manager").GetComponent<quickPlay_SettingsManager>();

        if(settingsManager.map == 1)
        {
            map1.SetActive(true);
        }
        else if (settingsManager.map == 2)
        {
            map2.SetActive(true);
        }
        else if (settingsManager.map == 3)
        {
            map3.SetActive(true);
        }

    }
}
