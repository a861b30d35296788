using UnityEngine;
using UnityEngine.UI;

public class offline_Timer : MonoBehaviour 
{
    public quickPlay_OfflineLevelManager levelManager;
    public Text timerText;
    /// <summary>
    /// Match length in seconds. Counting stops while paused and at zero, and reaching zero ends the
    /// match in quickPlay_OfflineLevelManager.
    /// </summary>
    public float timerSec = 120;
    public string timerSecString = "120";

	// Use this for initialization
	void Start () 
    {
        timerText = GetComponent<Text>();
	}
	

	// Update is called once per frame
	void Update () 
    {
        if (timerSec > 0 && levelManager.isPaused == false)
        {
            timerSec -= Time.deltaTime;
            // "#." rounds to whole seconds, so 119.6 shows as 120.
            timerSecString = timerSec.ToString("#.");

            timerText.text = "" + timerSecString;
        }
	}
}//end of class
