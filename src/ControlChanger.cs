using UnityEngine;

public class ControlChanger : MonoBehaviour
{
    //Objects
    [Header("Variables")]
    public KeyCode defaultJump, defaultLeft, defaultRight;
    public bool firstTrigger, searchingJump, searchingLeft, searchingRight;
    public int listOfKeys;
    public KeyCode lastKeyPressed;

    [Header("Objects")]
    [Space]
    public userSettings Settings;
    public UnityEngine.UI.Text jumpText, leftText, rightText;

    private void Start()
    {
        //Get important script. Remember to add [Objects] to hierarchy.
        Settings = GameObject.Find("Users_Settings").GetComponent<userSettings>();
        //Gets a list of all keys internaly, stores how many keys there are.
        listOfKeys = System.Enum.GetNames(typeof(KeyCode)).Length;
    }

    //Updates at fixed timescale
    private void FixedUpdate()
    {
        //Update texts to current controls
        jumpText.text = ("Jump = " + Settings.kcJump);
        leftText.text = ("Left = " + Settings.kcLeft);
        rightText.text = ("Right = " + Settings.kcRight);

        //Input check
        //Goes through list of [All Keys Available]
        for (int check = 0; check < listOfKeys; check++)
        {
            //Goes through [listOfKeys]'s Keycodes
            if (Input.GetKey((KeyCode)check))
            {
                //Single out Keycode currently being pressed and put it in a variable
                lastKeyPressed = (KeyCode)check;
            }//End of key stuff
        }

        if (GameObject.Find("Users_Settings") != null)
        {
            if (!firstTrigger)
            {
                firstTrigger = true;
            }
        }

        //Every frame searches for correct button press...
        //and replaces users controls.
        if (lastKeyPressed != KeyCode.Caret)
        {
            if (searchingJump)
            {
                searchingJump = false;
                Settings.kcJump = lastKeyPressed;
            }
            if (searchingLeft)
            {
                searchingLeft = false;
                Settings.kcLeft = lastKeyPressed;
            }
            if (searchingRight)
            {
                searchingRight = false;
                Settings.kcRight = lastKeyPressed;
            }
        }//End of search
    }//End of FixedUpdate

    //Modifyed actions
    public void UpdateControls(string Action)
    {
        if (Action == "Jump")
        {
            searchingJump = true;
            // Caret stands for "no key yet". FixedUpdate only rebinds once a different key is
            // held, so pressing Caret itself never ends the search.
            lastKeyPressed = KeyCode.Caret;
        }
        else if (Action == "Left")
        {
            searchingLeft = true;
            lastKeyPressed = KeyCode.Caret;
        }
        else if (Action == "Right")
        {
            searchingRight = true;
            lastKeyPressed = KeyCode.Caret;
        }
    }//End of UpdateControls

    //Default button sets
    public void DefaultControls()
    {
        // Search flags stay set, so a pending search still overwrites the reset value on the next
        // key press.
        Settings.kcJump = defaultJump;
        Settings.kcLeft = defaultLeft;
        Settings.kcRight = defaultRight;
    }//End of DefaultControls
}
